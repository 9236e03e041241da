using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

namespace EvteLix
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// Set before display; the title, web, message and commentary strings are drawn with
			// this font.
			EvteLix.SplashScreen.Instance.Font  = new Font( "Verdana", 8.0f, FontStyle.Regular, GraphicsUnit.Point, 0 );

			EvteLix.SplashScreen.SetBackgroundImage( WindowsApplication1.Resources.SplashScreen );
			EvteLix.SplashScreen.BeginDisplay();

			try
			{
				string Info = "";

				string Copyright = "";

				// An unset variable concatenates as empty, giving a path rooted at the current
				// drive.
				string ProgramName = System.Environment.GetEnvironmentVariable("programfiles" ) + "\\EvteLix\\CraftyToolbox\\craftytoolbox.exe";
				string RKeyName = System.Environment.GetEnvironmentVariable("programfiles" ) + "\\EvteLix\\CraftyToolbox\\cc2c9a28.dll";

				if (File.Exists( ProgramName))
				{
					Info = "Version " + System.Diagnostics.FileVersionInfo.GetVersionInfo(ProgramName).FileVersion.ToString();

					Copyright = System.Diagnostics.FileVersionInfo.GetVersionInfo(ProgramName).LegalCopyright.ToString();
				}

				EvteLix.SplashScreen.SetTitleString( Info );

				EvteLix.SplashScreen.SetCommentaryString( Copyright );

				string BackingPaperRegistrationMessage = "";

				BackingPaperRegistrationMessage = "Evaluation Version: to purchase please visit web site";

				string PyramagerRegistrationMessage = "";

				PyramagerRegistrationMessage =  "Evaluation Version: to purchase please visit web site";

				if (File.Exists(RKeyName))
				{
					try
					{
						Assembly assSerializer = Assembly.LoadFrom( RKeyName );

						Type[] typs = assSerializer.GetTypes();

						Type tValidate = assSerializer.GetType( "RegisterKey.isValidUser" );
	
						object oValidate = System.Activator.CreateInstance( tValidate );

						Type[] paramTypes = new Type[1];

						paramTypes[0] = Type.GetType( "System.String" );

						// Looks up a public IsRegistered(string) method, which is invoked on the
						// instance created above.
						MethodInfo Validate = tValidate.GetMethod( "IsRegistered", paramTypes );

						object[] CheckRegistration = new object[1];

						CheckRegistration[0] = "BackingPaperCreator";

						object RegistrationTest = Validate.Invoke( oValidate, CheckRegistration );

						// A null result keeps the evaluation message; a non-bool result throws
						// InvalidCastException, which the empty catch absorbs.
						if( null != RegistrationTest && true == (bool)RegistrationTest )
						{
							BackingPaperRegistrationMessage = "Activated: all features enabled";
						}

						// The same argument array is reused for the second add-on check.
						CheckRegistration[0] = "Pyramager";

						RegistrationTest = Validate.Invoke( oValidate, CheckRegistration );

						if( null != RegistrationTest && true == (bool)RegistrationTest )
						{
							PyramagerRegistrationMessage =  "Activated: all features enabled";
						}
					}
					catch(Exception ){}
				}

				EvteLix.SplashScreen.SetBackingPaperString(BackingPaperRegistrationMessage);

				EvteLix.SplashScreen.SetPyramagerString(PyramagerRegistrationMessage);

				EvteLix.SplashScreen.SetAddOnString( "Avaliable Add-ons:" );

				EvteLix.SplashScreen.SetBackingPaperHeadingString( "Backing Paper Creator" );

				EvteLix.SplashScreen.SetPyramagerHeadingString( "Pyramager" );

				EvteLix.SplashScreen.SetWebString( "www.evtelix.example" );

				EvteLix.SplashScreen.SetMessageString( "Check out website for new add-ons and updates to CraftyToolbox" );

				// Lets the splash handle its pending window messages, so the last string shows too
				Application.DoEvents();

				if (File.Exists(ProgramName))
				{
					// The name is appended straight after "/mutex" with no separator.
					string applicationMutex = System.Guid.NewGuid().ToString();

					System.Diagnostics.Process.Start( ProgramName, "/mutex" + applicationMutex );

					DateTime start = DateTime.Now;

					System.Threading.Mutex applicationMutexObj = null;
					do
					{
						try 
						{
							applicationMutexObj = System.Threading.Mutex.OpenExisting( applicationMutex );
						}

						catch( System.Threading.WaitHandleCannotBeOpenedException )
						{
							// Minutes becomes 1 after 60 seconds, so polling every 50 ms gives
							// about 1200 attempts before giving up.
							TimeSpan ts = DateTime.Now - start;
							if (ts.Minutes > 0) break;
							System.Threading.Thread.Sleep( 50 );
						}
					} while( applicationMutexObj == null );

					// Block until the process is starting.
					if (applicationMutexObj != null && applicationMutexObj.WaitOne( 20000 ))
					{
					}
					else
					{
					}
				}
				Application.Exit();

			}
			catch(Exception ){}

			Application.Exit();
		}
	}
}
