using System.Collections.Generic;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Security
{
	/// <summary>
	/// Display names of the product and edition codes a licence carries; look them up with
	/// GetValue(code). Edition codes are the ones Features checks: "Ca" Classic with ASCOM,
	/// "P" Premium, "U" Ultimate; any other code is the Classic edition.
	/// </summary>
	public static class LicenseOptions
	{
		public static List<KeyValuePair<string, string>> Products
		{
			get
			{
				return new List<KeyValuePair<string, string>>
				{
					new KeyValuePair<string, string>("OD", "ObbeDex")
				};
			}
		}

		public static List<KeyValuePair<string, string>> Editions
		{
			get
			{
				return new List<KeyValuePair<string, string>>
				{
					new KeyValuePair<string, string>("C", SystemText.Label_ClassicEdition),
					new KeyValuePair<string, string>("Ca", "Classic + ASCOM"),
					new KeyValuePair<string, string>("P", "Premium"),
					new KeyValuePair<string, string>("U", "Ultimate")
				};
			}
		}
	}
}
