// Stand-in for the main program craftytoolbox.exe (a host program, not rebuilt here). It takes the
// launcher's "/mutex<name>" argument, holds that named mutex for a few seconds and exits.
using System;
using System.Threading;

namespace CraftyToolbox
{
	static class Program
	{
		static void Main( string[] args )
		{
			string argument = ( args.Length > 0 ) ? args[0] : string.Empty;

			Console.WriteLine( "craftytoolbox stand-in started with " + argument );

			if( argument.StartsWith( "/mutex" ) )
			{
				// The launcher waits on the mutex named after "/mutex"
				Mutex applicationMutex = new Mutex( true, argument.Substring( "/mutex".Length ) );

				Thread.Sleep( 3000 );

				applicationMutex.ReleaseMutex();
			}
		}
	}
}
