// Stand-in for the licence key library cc2c9a28.dll, which can't be had here. It always refuses:
// no key, setting, file or test makes it answer yes.
namespace RegisterKey
{
	public class isValidUser
	{
		/// <summary>
		/// Tells whether the add-on is registered; this stand-in never registers one.
		/// </summary>
		/// <param name="addOn">The add-on's name</param>
		/// <returns>false, always</returns>
		public bool IsRegistered( string addOn )
		{
			return false;
		}
	}
}
