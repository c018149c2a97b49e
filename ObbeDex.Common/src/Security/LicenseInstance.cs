/*
 * Holds the fields of one license and derives display strings from them. Setters are internal, so
 * values are filled from within this assembly. A new instance starts with empty strings, false
 * flags and DateTime.MinValue dates.
 */
using System;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Localization;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;

namespace ObbeDex.Common.Security
{
	public sealed class LicenseInstance
	{
		public string SerialNumber { get; internal set; }
		public string PrivateKey { get; internal set; }
		public DateTime CreateDate { get; internal set; }
		public DateTime ExpiryDate { get; internal set; }
		public string Name { get; internal set; }
		public string Email { get; internal set; }
		public string Product { get; internal set; }
		public string Reseller { get; internal set; }
		public string Edition { get; internal set; }
		public string LicenseType { get; internal set; }
		public bool IsPurchase { get; internal set; }
		public bool IsTrial { get; internal set; }
		public bool IsDemo { get; internal set; }
		
		public LicenseInstance()
		{
			IsPurchase = false;
			IsTrial = false;
			IsDemo = false;
			SerialNumber = "";
			PrivateKey = "";
			CreateDate = DateTime.MinValue;
			ExpiryDate = DateTime.MinValue;
			Name = "";
			Email = "";
			Product = "";
			Reseller = "";
			Edition = "";
			LicenseType = "";
		}

		/// <summary>
		/// Appends the name and the email in parentheses to the localized prefix.
		/// </summary>
		public string LicenceTo { get { return String.Format(SystemText.Message_LicenceTo + " {0} ({1})", Name, Email); } }
		public string ProductDescr { get { return LicenseOptions.Products.GetValue(Product); } }

		public bool IsForceClassicEditionDisplay
		{
			get { return SystemForceClassicEditionDisplay.Value; }
		}

		public string EditionDescr
		{
			get
			{
				// Precedence: trial, then demo, then the forced classic label, else the edition
				// looked up in the license options.
				if (IsTrial) return SystemText.Label_TrialEdition;
				if (IsDemo) return SystemText.Label_DemoEdition;
				return IsForceClassicEditionDisplay ? SystemText.Label_ClassicEdition : LicenseOptions.Editions.GetValue(Edition);
			}
		}

		public string ExpiresDescr
		{
			get
			{
				// DateTime.MaxValue marks a license that never expires. Otherwise the days
				// remaining by the validator's clock are rounded to the nearest whole day (10.6
				// gives 11) and go negative once expired. A default instance with MinValue gives a
				// large negative count.
				if (!ExpiryDate.Equals(DateTime.MaxValue))
				{
					return (SystemText.Format_LicenseExpiresInDays).SafeFormat((int)Math.Round(ExpiryDate.Subtract(LicenceValidator.Now).TotalDays, 0));
				}
				return SystemText.Message_LicenseNeverExpires;
			}
		}
	}
}
