/*
 * Maps the live-view white balance property between raw SDK codes and localized or "PCSet:n"
 * labels. Download reads the raw code and sets isSupported from whether that read returned
 * EDS_ERR_OK. It then fills the allowed-value cache. The setter resolves a label through the full
 * fixed mapping and accepts it only if the code is in the camera's allowed list. It then uploads
 * the code and stores it locally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObbeDex.Basics;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210
{
    public class PropertyEvfWhiteBalance : PropertyBaseUint
    {
        private const uint PropID = EDSDK.PropID_Evf_WhiteBalance;
        private const CameraPropertyEnum Prop = CameraPropertyEnum.LiveviewWhiteBalance;

        private uint   _value;
        private List<KeyValuePair<uint,string>>  _values;
        private List<KeyValuePair<uint, string>> _cache;
        public PropertyEvfWhiteBalance(CameraModel cameramodel)
            : base(cameramodel, Prop, false)
        {
            _values = new List<KeyValuePair<uint, string>>();
            _cache = new List<KeyValuePair<uint, string>>();
        }

        public override void Download()
        {
            err = this.DownloadPropertyValueFromCamera(PropID, 0, out _value);
            // Support is decided again on every download, so a failed read turns the property off
            // until a later read succeeds.
            this.isSupported = err.Equals(EDSDK.EDS_ERR_OK);
            this.CurrentValuePairs();
        }

        public override string Value
        {
            get
            {
                return this.valuemapping.GetValue(_value);
            }
            set
            {
                if (this.IsReadonly()) return;
                if (this.IsSupported() == false) return;
                // The code comes from the fixed mapping, not the camera list, so any mapped label
                // gets an id and the Any check below decides whether the camera accepts it. For
                // example, "PCSet:2" gives 0x000B.
                var id = this.valuemapping.GetKey(value);
                var condition = false;
                condition |= id == uint.MaxValue;
                condition |= value.Length == 0;
                condition |= value == this.Value;
                // Membership is tested against the possibly cached list, so it reflects the
                // camera's options as of the first non-empty download.
                condition |= this.CurrentValuePairs().Any(kvp => kvp.Key.Equals(id)) == false;
                if (condition)
                {
                    if (value != this.Value)
                    {
                        // Unlike PropertyAv, a rejected change is reported through LogUI instead
                        // of LogInfo.
                        Logger.LogUI(SystemText.Format_UnableToSetPropertyValue.SafeFormat(this.Name)); 
                    }
                    return;
                }
                UploadPropertyValueToCamera(PropID, 0, id);
                CurrentValuePairs();
                
                _value = id;
            }
        }

        List<KeyValuePair<uint,string>> valuemapping
        {
            get
            {
                // White-paper and PC-set presets are numbered by a ":n" suffix on their labels.
                // Codes 0x0007, 0x000D, 0x000E and 0x0011 have no entry.
                var values = new List<KeyValuePair<uint, string>>()
                {
                    new KeyValuePair<uint, string>(0x0000, SystemText.Value_WBAuto),
                    new KeyValuePair<uint, string>(0x0001, SystemText.Value_WBDaylight),
                    new KeyValuePair<uint, string>(0x0002, SystemText.Value_WBCloudy),
                    new KeyValuePair<uint, string>(0x0003, SystemText.Value_WBTangsten),
                    new KeyValuePair<uint, string>(0x0004, SystemText.Value_WBFluorescent),
                    new KeyValuePair<uint, string>(0x0005, SystemText.Value_WBStrobe),
                    new KeyValuePair<uint, string>(0x0006, SystemText.Value_WBWhitePaper+":1"),
                    new KeyValuePair<uint, string>(0x0008, SystemText.Value_WBShade),
                    new KeyValuePair<uint, string>(0x0009, SystemText.Value_WBColorTemp),
                    new KeyValuePair<uint, string>(0x000A, "PCSet:1"),
                    new KeyValuePair<uint, string>(0x000B, "PCSet:2"),
                    new KeyValuePair<uint, string>(0x000C, "PCSet:3"),
                    new KeyValuePair<uint, string>(0x000F, SystemText.Value_WBWhitePaper+":2"),
                    new KeyValuePair<uint, string>(0x0010, SystemText.Value_WBWhitePaper+":3"),
                    new KeyValuePair<uint, string>(0x0012, SystemText.Value_WBWhitePaper+":4"),
                    new KeyValuePair<uint, string>(0x0013, SystemText.Value_WBWhitePaper+":5"),
                    new KeyValuePair<uint, string>(0x0014, "PCSet:4"),
                    new KeyValuePair<uint, string>(0x0015, "PCSet:5"),
                    new KeyValuePair<uint, string>(uint.MaxValue, "Unknown")

                };
                return values;
            }
        }
        /// <summary>
        /// Unlike PropertyAv, this method does not depend on the lens or the AE mode. It downloads
        /// whenever the cache is empty and caches only a non-empty result.
        /// </summary>
        protected override List<KeyValuePair<uint, string>> CurrentValuePairs()
        {
            if (_cache != null && _cache.Count > 0) return _cache;
            DownloadPropertyDescValuesFromCamera(PropID, this.valuemapping, out this._values);
            this._values.RemoveByValue("Unknown");
            if (this._values.Count > 0) this._cache = this._values;
            return this._values;
        }
    }
}
