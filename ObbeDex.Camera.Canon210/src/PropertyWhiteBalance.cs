/*
 * Exposes the camera's white balance setting as a text value. Download reads the raw number into
 * _value. Value turns that number into a label through valuemapping, and its setter sends a chosen
 * label back to the camera. Image picks an icon for the current number. CurrentValuePairs asks the
 * camera once for the values it allows and caches that list, and the setter uses the list to
 * refuse values the camera does not offer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Extensions;
using ObbeDex.Basics.Diagnostics;


namespace ObbeDex.Camera.Canon210 {
	public class PropertyWhiteBalance : PropertyBaseUint {
		private const CameraPropertyEnum Prop = CameraPropertyEnum.WhiteBalance;
		private const uint PropID = 0x106;
		private uint _value;
		private List<KeyValuePair<uint, string>> _values;
		/// <summary>
		/// Stays empty until the camera returns a non-empty list of allowed values. While it is
		/// empty, each call to CurrentValuePairs asks the camera again.
		/// </summary>
		private List<KeyValuePair<uint, string>> _cache = new List<KeyValuePair<uint, string>>();

		public PropertyWhiteBalance(CameraModel cameramodel)
			: base(cameramodel, Prop, false) {
			_values = new List<KeyValuePair<uint, string>>();
		}

		#region PublicOverrides

		public override void Download() {
			err = DownloadPropertyValueFromCamera(PropID, 0, out _value);
			// Startup is taken from the first successful read, and only while it still holds the
			// not-supported text.
			if (err == 0 && Startup.Equals(SystemText.Message_NotSupported)) {
				Startup = Value;
			}
			isSupported = err == 0;
			// Called after every download so the list of allowed values is fetched and cached
			// early.
			CurrentValuePairs();
		}

		public override string Value {
			get {
				return CollectionHelper.GetValue(valuemapping, _value);
			}
			set {
				if (IsReadonly()) {
					return;
				}
				if (!IsSupported()) {
					return;
				}
				// The "Unknown" label maps to uint.MaxValue, so checking for that key also rejects
				// the "Unknown" entry.
				var id = CollectionHelper.GetKey(valuemapping, value);
				// Rejects an unknown label, an empty string, a label equal to the current one, or
				// a value the camera did not list. Only a changed value is logged, so setting the
				// current value again returns without a message.
				if (id == uint.MaxValue ||
					value.Length == 0 ||
					value == Value ||
					(!CurrentValuePairs().Any(kvp => kvp.Key.Equals(id)))) {
					if (value != Value) {
						Logger.LogUI(SystemText.Format_UnableToSetPropertyValue.SafeFormat(Name));
					}
					return;
				}
				// _value is updated locally after the upload, so Value reports the new label
				// without another Download.
				UploadPropertyValueToCamera(PropID, 0, id);
				CurrentValuePairs();
				_value = id;
			}
		}

		public override Bitmap Image {
			get {
				// Serves as the fallback for any value missing from images, such as ColorTemp, the
				// PCSet entries and the WhitePaper entries.
				Bitmap result = SystemImages.Image_WbCustom;
				images.ForEach(x => {
					if (x.Key.Equals(_value)) {
						result = x.Value;
					}
				});
				return result;
			}
		}

		#endregion PublicOverrides

		#region private

		/// <summary>
		/// Built fresh on each access. The final uint.MaxValue entry with the "Unknown" label
		/// stands for any unmatched value, and CurrentValuePairs removes it from the camera's list.
		/// </summary>
		private List<KeyValuePair<uint, string>> valuemapping {
			get {
				return new List<KeyValuePair<uint, string>>(){
					new KeyValuePair<uint, string>((uint)EdsWhiteBalance.Auto,											SystemText.Value_WBAuto),
					new KeyValuePair<uint, string>((uint)EdsWhiteBalance.Daylight,										SystemText.Value_WBDaylight),
					new KeyValuePair<uint, string>((uint)EdsWhiteBalance.Cloudy,										SystemText.Value_WBCloudy),
					new KeyValuePair<uint, string>((uint)EdsWhiteBalance.Tangsten,										SystemText.Value_WBTangsten),
					new KeyValuePair<uint, string>((uint)EdsWhiteBalance.Fluorescent,									SystemText.Value_WBFluorescent),
					new KeyValuePair<uint, string>((uint)EdsWhiteBalance.Strobe,										SystemText.Value_WBStrobe),
					new KeyValuePair<uint, string>((uint)EdsWhiteBalance.WhitePaper,									SystemText.Value_WBWhitePaper+":1"),
					new KeyValuePair<uint, string>((uint)EdsWhiteBalance.Shade,											SystemText.Value_WBShade),
					new KeyValuePair<uint, string>((uint)EdsWhiteBalance.ColorTemp,										SystemText.Value_WBColorTemp),
					new KeyValuePair<uint, string>((uint)EdsWhiteBalance.PCSet1,										"PCSet:1"),
					new KeyValuePair<uint, string>((uint)EdsWhiteBalance.PCSet2,										"PCSet:2"),
					new KeyValuePair<uint, string>((uint)EdsWhiteBalance.PCSet3,										"PCSet:3"),
					new KeyValuePair<uint, string>((uint)EdsWhiteBalance.WhitePaper2,									SystemText.Value_WBWhitePaper+":2"),
					new KeyValuePair<uint, string>((uint)EdsWhiteBalance.WhitePaper3,									SystemText.Value_WBWhitePaper+":3"),
					new KeyValuePair<uint, string>((uint)EdsWhiteBalance.WhitePaper4,									SystemText.Value_WBWhitePaper+":4"),
					new KeyValuePair<uint, string>((uint)EdsWhiteBalance.WhitePaper5,									SystemText.Value_WBWhitePaper+":5"),
					new KeyValuePair<uint, string>((uint)EdsWhiteBalance.PCSet4,										"PCSet:4"),
					new KeyValuePair<uint, string>((uint)EdsWhiteBalance.PCSet5,										"PCSet:5"),
					new KeyValuePair<uint, string>(uint.MaxValue,														"Unknown"),
				};
			}
		}

		private List<KeyValuePair<uint, Bitmap>> images {
			get {
				return new List<KeyValuePair<uint, Bitmap>>(){
					new KeyValuePair<uint, Bitmap>((uint)EdsWhiteBalance.Auto,											SystemImages.Image_WbAWB),
					new KeyValuePair<uint, Bitmap>((uint)EdsWhiteBalance.Daylight,										SystemImages.Image_WbDaylight),
					new KeyValuePair<uint, Bitmap>((uint)EdsWhiteBalance.Cloudy,										SystemImages.Image_WbCloudy),
					new KeyValuePair<uint, Bitmap>((uint)EdsWhiteBalance.Tangsten,										SystemImages.Image_WbTungsten),
					new KeyValuePair<uint, Bitmap>((uint)EdsWhiteBalance.Fluorescent,									SystemImages.Image_WbFluorescent),
					new KeyValuePair<uint, Bitmap>((uint)EdsWhiteBalance.Strobe,										SystemImages.Image_WbFlash),
					new KeyValuePair<uint, Bitmap>((uint)EdsWhiteBalance.Shade,											SystemImages.Image_WbShade),
				};
			}
		}


		#endregion private

		#region protected

		/// <summary>
		/// Returns the cached list when one exists. Otherwise it fetches the allowed values from
		/// the camera, matching them against valuemapping.
		/// </summary>
		protected override List<KeyValuePair<uint, string>> CurrentValuePairs() {
			if (_cache.Count > 0) {
				return _cache;
			}
			DownloadPropertyDescValuesFromCamera(PropID, valuemapping, out _values);
			// Removing "Unknown" means that label is never offered as a value the user can choose.
			_values.RemoveByValue("Unknown");
			// An empty reply is returned but not cached, so the next call asks the camera again.
			if (_values.Count > 0) {
				_cache = _values;
			}
			return _values;
		}
		#endregion protected

	}
}
