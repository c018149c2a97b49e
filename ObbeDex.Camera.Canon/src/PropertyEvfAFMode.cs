/*
 * Exposes the live view autofocus mode as text. Download reads the current code, the getter maps
 * it through a fixed table, and the setter checks the new text against the modes the camera offers
 * before uploading it. The offered modes come from CurrentValuePairs, which keeps the list once it
 * holds more than one entry.
 */
using ObbeDex.Camera.Canon.EDSDKLib;
using ObbeDex.Common.Localization;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.MessageBusArgs;

using System.Collections.Generic;
using System.Linq;

namespace ObbeDex.Camera.Canon
{
	public class PropertyEvfAFMode : PropertyBaseUint
	{
		private const uint PropID = EDSDK.PropID_Evf_AFMode;
		private const CameraPropertyEnum Prop = CameraPropertyEnum.EvfAFMode;

		private uint _value = 0;
		private List<KeyValuePair<uint, string>> _values;
		private List<KeyValuePair<uint, string>> _cache;

		public override void Download()
		{
			err = DownloadPropertyValueFromCamera(PropID, 0, out _value);
			isSupported = err.Equals(EDSDK.EDS_ERR_OK);
			CurrentValuePairs();
		}

		public override string Value
		{
			// After a failed read _value is uint.MaxValue, which the table pairs with "Unknown".
			get { return CollectionHelper.GetValue(valuemapping, _value); }
			set
			{
				if (IsReadonly()) { return; }
				if (!IsSupported())
				{
					return;
				}
				uint key = CollectionHelper.GetKey(valuemapping, value);
				bool NotValid = false;
				NotValid |= key == uint.MaxValue;
				NotValid |= value.Length == 0;
				// Setting the mode already in use, for example "Live" while on "Live", counts as
				// not valid, but nothing is logged for it.
				NotValid |= value == Value;
				NotValid |= !(CurrentValuePairs()).Any(kvp => kvp.Key.Equals(key));
				if (NotValid)
				{
					if (value != Value)
					{ Logger.LogUI(SystemText.Format_UnableToSetPropertyValue.SafeFormat(Name)); }
					return;
				}
				// _value is set after the upload, so the getter shows the new mode without another
				// Download.
				UploadPropertyValueToCamera(PropID, 0, key);
				CurrentValuePairs();
				_value = key;
			}
		}

		/// <summary>
		/// A new list is built on each access.
		/// </summary>
		private List<KeyValuePair<uint, string>> valuemapping
		{
			get
			{
				return new List<KeyValuePair<uint, string>>
				{
					new KeyValuePair<uint, string>(0, "Quick"),
					new KeyValuePair<uint, string>(1, "Live"),
					new KeyValuePair<uint, string>(2, "Live - Face"),
					new KeyValuePair<uint, string>(3, "Live - Multizone"),
					new KeyValuePair<uint, string>(uint.MaxValue, "Unknown")
				};
			}
		}

		protected override List<KeyValuePair<uint, string>> CurrentValuePairs()
		{
			if (_cache != null && _cache.Count > 0)
			{
				return _cache;
			}
			DownloadPropertyDescValuesFromCamera(PropID, valuemapping, out _values);
			// The "Unknown" entry is taken out, so it never shows up as a mode that can be chosen.
			CollectionHelper.RemoveByValue(_values, "Unknown");
			// A list of one entry or none is not cached, so the next call asks the camera again.
			if (_values.Count > 1)
			{
				_cache = _values;
			}
			return _values;
		}
	}
}
