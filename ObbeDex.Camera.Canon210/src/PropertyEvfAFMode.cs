/*
 * Maps the live-view autofocus mode between its numeric code and a name, reading, writing and
 * listing allowed values through a single protocol ID. Download marks the property supported only
 * when the read succeeds. The allowed list is fetched from the camera until a list with more than
 * one entry arrives, after which that list is reused.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210
{
	/// <summary>
	/// Used for Modelling and represents the Property Canon Evf_AF Mode <br/><br/>
	///
	/// All Camera*P Classes built the Abstraction layer for the several camera models (new features or commands)
	/// </summary>
	public class PropertyEvfAFMode : PropertyBaseUint
	{
		// IDs of Canon Protocol (Version 1.3)
		private const UInt32 PropID = 0x0000050E;

		private const CameraPropertyEnum Prop = CameraPropertyEnum.LiveviewAutoFocusMode;

		private UInt32 _value;
		private List<KeyValuePair<uint, string>> _values;
		private List<KeyValuePair<uint, string>> _cache;

		public PropertyEvfAFMode(CameraModel cameramodel)
			: base(cameramodel, Prop, false)
		{
			// Both lists start empty so the cache check never dereferences null before the first
			// download.
			_values = new List<KeyValuePair<uint, string>>();
			_cache = new List<KeyValuePair<uint, string>>();
		}

		public override void Download()
		{
			err = DownloadPropertyValueFromCamera(PropID, 0, out _value);
			// isSupported follows each read result, so a failed read disables the setter until a
			// later success.
			isSupported = (err == 0);

			CurrentValuePairs();
		}
		
		public override string Value
		{
			get
			{
				return valuemapping.GetValue(_value);
			}
			set
			{
				if (IsReadonly()) return;
				if (!IsSupported()) return;

				var key = valuemapping.GetKey(value);

				bool invalid = false;
				invalid |= (key == 0xFFFFFFFF);
				invalid |= (value.Length == 0);
				invalid |= (value == Value);
				invalid |= (!CurrentValuePairs().Any(kvp => kvp.Key == key));

				if (invalid)
				{
					if (value != Value)
						Logger.LogUI(SystemText.Format_UnableToSetPropertyValue.SafeFormat(Name));
					return;
				}

				UploadPropertyValueToCamera(PropID, 0, key);
				CurrentValuePairs();

				_value = key;
			}
		}

		private List<KeyValuePair<uint, string>> valuemapping
		{
			get
			{
				#region definition
				var mapping = new List<KeyValuePair<UInt32, String>>()
				{
					new KeyValuePair<UInt32, String>( 0, "Quick"),
					new KeyValuePair<UInt32, String>( 1, "Live"),
					new KeyValuePair<UInt32, String>( 2, "Live - Face"),
					new KeyValuePair<UInt32, String>( 3, "Live - Multizone"),
					new KeyValuePair<UInt32, String>(UInt32.MaxValue, "Unknown")
				};
				#endregion
				return mapping;
			}
		}

		protected override List<KeyValuePair<uint, string>> CurrentValuePairs()
		{
			// Once cached, later calls skip the camera entirely, so changes to the camera's list
			// are not seen.
			if (_cache.Count > 0) return _cache;

			DownloadPropertyDescValuesFromCamera(PropID, valuemapping, out _values);
			_values.RemoveByValue("Unknown");
			// Lists of zero or one entry are not cached; for example, a camera reporting only
			// Quick is queried again on the next call.
			if (_values.Count > 1) _cache = _values;

			return _values;
		}
	}
}
