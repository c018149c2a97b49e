/*
 * Maps the camera's exposure mode between its numeric code and a display name and dial image, with
 * the settable choices fixed by the camera model that constructs it. Download reads the code from
 * one protocol ID and the Value setter writes through a second ID, then stores the key locally
 * instead of reading it back. The full name table covers every known code, while the model's list
 * passed to the constructor limits which names can be set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210
{
	/// <summary>
	/// Used for Modelling and represents the Property AeMode.<br/><br/>
	///
	/// All Camera*P Classes built the Abstraction layer for the several camera models (new features or commands)
	/// </summary>
	public class PropertyAeMode : PropertyBaseUint
	{
		// IDs of Canon Protocol (Version 1.3)
		private const UInt32 PropID 		= 0x00000400;
		/// <summary>
		/// Writes go to this ID while reads use PropID; the same pair appears reversed in
		/// PropertyAeModeSelect2.
		/// </summary>
		private const UInt32 PropSelectID 	= 0x00000436;

		private const CameraPropertyEnum Prop = CameraPropertyEnum.AeMode;

		private UInt32 _value;
		/// <summary>
		/// Model-supplied list of settable codes, held as given and returned by CurrentValuePairs
		/// without any camera query.
		/// </summary>
		private List<KeyValuePair<uint, string>> _values;
		private List<KeyValuePair<uint, string>> _cache;

		private void DownloadDependentProperties()
		{
		}

		public PropertyAeMode(CameraModel cameramodel, bool isreadonly, List<KeyValuePair<uint, string>> values)
			: base(cameramodel, Prop, isreadonly)
		{
			_values = values;
		}

		public override void Download()
		{
			err = DownloadPropertyValueFromCamera(PropID, 0, out _value);

			// Startup is set only on a successful download while it still equals UInt32.MaxValue,
			// so it is recorded on the first successful read.
			if (err == 0 && Startup.Equals(UInt32.MaxValue))
			{
				Startup = Value;
			}

			CurrentValuePairs();
			DownloadDependentProperties();
		}

		public override Bitmap Image
		{
			get
			{
				Bitmap result = null;
				// Scans the image table for the current code; codes without an entry, such as 20
				// (MOVIE), yield null.
				images.ForEach(x => { if (x.Key == _value) result = x.Value; });

				return result;
			}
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

				// Any failing check rejects the value: an Unknown key, an empty string, the
				// current value, or a code outside the model list. For example, on the 169 model
				// "A-DEP" maps to 5, which is not in its list of 0 to 4, so it is rejected.
				bool invalid = false;
				invalid |= (key == 0xFFFFFFFF);
				invalid |= (value.Length == 0);
				invalid |= (value == Value);
				invalid |= (!CurrentValuePairs().Any(kvp => kvp.Key == key));

				if (invalid)
				{
					// Resending the current value is rejected silently; only other rejections are
					// reported to the user.
					if (value != Value)
						Logger.LogUI(SystemText.Format_UnableToSetPropertyValue.SafeFormat(Name));
					return;
				}

				UploadPropertyValueToCamera(PropSelectID, 0, key);
				CurrentValuePairs();

				// The local code is updated after the upload without reading it back from the
				// camera.
				_value = key;
				DownloadDependentProperties();
			}
		}

		private List<KeyValuePair<uint, string>> valuemapping
		{
			get
			{
				#region definition
				// A new table is built on every access; UInt32.MaxValue marks Unknown.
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

		private List<KeyValuePair<uint, Bitmap>> images
		{
			get
			{
				#region definition
				var images = new List<KeyValuePair<UInt32, Bitmap>>()
				{
					new KeyValuePair<UInt32, Bitmap>( 0, SystemImages.Image_DialProgram),
					new KeyValuePair<UInt32, Bitmap>( 1, SystemImages.Image_DialTv),
					new KeyValuePair<UInt32, Bitmap>( 2, SystemImages.Image_DialAv),
					new KeyValuePair<UInt32, Bitmap>( 3, SystemImages.Image_DialManual),
					new KeyValuePair<UInt32, Bitmap>( 4, SystemImages.Image_DialBulb),
					new KeyValuePair<UInt32, Bitmap>( 5, SystemImages.Image_DialADep),
					new KeyValuePair<UInt32, Bitmap>( 6, SystemImages.Image_DialDep),
					new KeyValuePair<UInt32, Bitmap>( 7, SystemImages.Image_DialC),

					new KeyValuePair<UInt32, Bitmap>( 8, SystemImages.Image_DialLock),
					new KeyValuePair<UInt32, Bitmap>( 9, SystemImages.Image_DialGreen),
					new KeyValuePair<UInt32, Bitmap>(10, SystemImages.Image_DialNightPortrait),
					new KeyValuePair<UInt32, Bitmap>(11, SystemImages.Image_DialSports),
					new KeyValuePair<UInt32, Bitmap>(12, SystemImages.Image_DialPortrait),
					new KeyValuePair<UInt32, Bitmap>(13, SystemImages.Image_DialLandscape),
					new KeyValuePair<UInt32, Bitmap>(14, SystemImages.Image_DialCloseUp),
					new KeyValuePair<UInt32, Bitmap>(15, SystemImages.Image_DialFlashOff),
					new KeyValuePair<UInt32, Bitmap>(19, SystemImages.Image_DialCreativeAuto),
				};
				#endregion
				return images;
			}
		}

		protected override List<KeyValuePair<uint, string>> CurrentValuePairs()
		{
			return _values;
		}
	}
}
