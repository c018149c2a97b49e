/*
 * Stand-in for the licence server the licence check asks. The real server cannot be reached
 * from this build and no key is made for it, so this stand-in refuses every licence: it never
 * answers with a LicenseInstance.
 */
namespace ObbeDex.Common.Security
{
	internal static class LicenceServer
	{
		/// <summary>
		/// Would answer with the licence that serial number and activation key stand for; always
		/// refuses with LicenseNotValidException.
		/// </summary>
		internal static LicenseInstance Check(string serialNumber, string activationKey, string computerName)
		{
			throw new LicenseNotValidException();
		}
	}
}
