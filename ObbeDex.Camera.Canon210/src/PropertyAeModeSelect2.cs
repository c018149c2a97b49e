/*
 * Reads and writes the exposure mode through one protocol ID, taking the list of allowed codes
 * from the camera's descriptor for a second ID each time it is needed. Download and every accepted
 * set call CurrentValuePairs, so each makes a fresh descriptor request, and an accepted set makes
 * two. Unlike PropertyAeMode, the settable choices come from the camera rather than from the
 * constructor.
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
	/// Used for Modelling and represents the Property AeModeSelect <br/><br/>
	///
	/// All Camera*P Classes built the Abstraction layer for the several camera models (new features or commands)
	/// </summary>
	public class PropertyAeModeSelect2 : PropertyBaseUint
	{
		// IDs of Canon Protocol (Version 1.3)
		private const UInt32 PropID     = 0x00000436;
		/// <summary>
		/// Only the allowed-value list is read from this ID; the value itself is read and written
		/// through PropID.
		/// </summary>
		private const UInt32 PropDescID = 0x00000400;
		private const CameraPropertyEnum Prop = CameraPropertyEnum.AeModeSelect;

		private UInt32 _value;
		private List<KeyValuePair<uint, string>> _values;
		private List<KeyValuePair<uint, string>> _cache;

		public PropertyAeModeSelect2(CameraModel cameramodel)
			: base(cameramodel, Prop, false)
		{
		}

		public override void Download()
		{
			err = DownloadPropertyValueFromCamera(PropID, 0, out _value);

			if (err == 0 && Startup.Equals(UInt32.MaxValue))
			{
				// Records the first successfully read mode as the startup value, guarded by
				// Startup still equalling UInt32.MaxValue.
				Startup = Value;
			}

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
				// A code the camera's descriptor does not list is rejected, even when the name
				// table knows it.
				invalid |= (!CurrentValuePairs().Any(kvp => kvp.Key == key));

				if (invalid)
				{
					if (value != Value)
						Logger.LogUI(SystemText.Format_UnableToSetPropertyValue.SafeFormat(Name));
					return;
				}

				UploadPropertyValueToCamera(PropID, 0, key);
				// Refreshes the allowed list from the camera after the write, a second descriptor
				// request in the same set.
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
					new KeyValuePair<UInt32, String>( 0, "PROGRAM"),
					new KeyValuePair<UInt32, String>( 1, "TV"),
					new KeyValuePair<UInt32, String>( 2, "AV"),
					new KeyValuePair<UInt32, String>( 3, "MANUAL"),
					new KeyValuePair<UInt32, String>( 4, "BULB"),
					new KeyValuePair<UInt32, String>( 5, "A-DEP"),
					new KeyValuePair<UInt32, String>( 6, "DEP"),
					new KeyValuePair<UInt32, String>( 7, "Custom"),

					new KeyValuePair<UInt32, String>( 8, "Lock"),
					new KeyValuePair<UInt32, String>( 9, "Green"),
					new KeyValuePair<UInt32, String>(10, "Night Portrait"),
					new KeyValuePair<UInt32, String>(11, "Sports"),
					new KeyValuePair<UInt32, String>(12, "Portrait"),
					new KeyValuePair<UInt32, String>(13, "Landscape"),
					new KeyValuePair<UInt32, String>(14, "Close Up"),
					new KeyValuePair<UInt32, String>(15, "No Flash"),
					new KeyValuePair<UInt32, String>(19, "Creative Auto"),
					new KeyValuePair<UInt32, String>(20, "MOVIE"),
					new KeyValuePair<UInt32, String>(UInt32.MaxValue, "Unknown")
				};
				#endregion
				return mapping;
			}
		}

		protected override List<KeyValuePair<uint, string>> CurrentValuePairs()
		{
			DownloadPropertyDescValuesFromCamera(PropDescID, valuemapping, out _values);
			// Drops entries named Unknown so they are never offered or accepted as settable.
			_values.RemoveByValue("Unknown");

			return _values;
		}
	}
}
