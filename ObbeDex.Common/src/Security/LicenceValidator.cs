using System;
using ObbeDex.Basics.Configurations;
using ObbeDex.Common.Configurations;

namespace ObbeDex.Common.Security
{
	/// <summary>
	/// Checks the stored licence before the program starts. Only a licence the licence server
	/// answers with becomes BackyardContext.LicenseInstance; every refusal is raised as one of the
	/// licence exceptions and leaves LicenseInstance unset.
	/// </summary>
	public static class LicenceValidator
	{
		public const string SerialNumberKey = "License.SerialNumber";
		public const string ActivationKeyKey = "License.ActivationKey";

		/// <summary>
		/// The clock licence dates are measured against.
		/// </summary>
		public static DateTime Now
		{
			get { return DateTime.Now; }
		}

		/// <summary>
		/// Throws LicenseNotValidException when no serial number or activation key is stored, or
		/// the licence exception the server refuses with.
		/// </summary>
		public static void Validate()
		{
			var serialNumber = SettingManager.GetKeyValue(SerialNumberKey, "");
			var activationKey = SettingManager.GetKeyValue(ActivationKeyKey, "");

			if (string.IsNullOrWhiteSpace(serialNumber) || string.IsNullOrWhiteSpace(activationKey))
			{
				throw new LicenseNotValidException();
			}

			BackyardContext.LicenseInstance = LicenceServer.Check(serialNumber, activationKey, Environment.MachineName);
		}
	}
}
