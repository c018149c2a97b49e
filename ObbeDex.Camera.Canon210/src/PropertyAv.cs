/*
 * Maps the camera's aperture property between the raw SDK codes and "f/" labels, and keeps a
 * cached list of the values the camera currently allows. Download reads the raw code, records the
 * first successfully read label as Startup, and then fills the allowed-value cache. Reading the
 * value depends on the AE mode dial. Writing a value checks it against a list freshly fetched from
 * the camera, uploads the code, and updates the local copy.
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
    public class PropertyAv : PropertyBaseUint
    {
        private const uint PropID = EDSDK.PropID_Av;
        private const CameraPropertyEnum Prop = CameraPropertyEnum.Av;

        /// <summary>
        /// Last raw aperture code, read from the camera or written by the setter.
        /// </summary>
        private uint   _value;
        private List<KeyValuePair<uint, string>>  _values;
        /// <summary>
        /// Holds the allowed list once a download returns at least one entry; from then on
        /// CurrentValuePairs returns this list without asking the camera again.
        /// </summary>
        private List<KeyValuePair<uint, string>> _cache;

        public PropertyAv(CameraModel cameramodel)
            : base(cameramodel, Prop, false)
        {
            _values = new List<KeyValuePair<uint, string>>();
            _cache = new List<KeyValuePair<uint, string>>();
        }

        public override void Download()
        {
            // The Startup check makes only the first successful read set Startup; later downloads
            // leave it as it was.
            err = this.DownloadPropertyValueFromCamera(PropID, 0, out _value);
            if (err.Equals(EDSDK.EDS_ERR_OK) && this.Startup.Equals(SystemText.Message_NotSupported)) this.Startup = this.Value;
            this.CurrentValuePairs();
        }

        public override string Value
        {
            get
            {
                // The getter yields an empty string unless the dial is in Av or Bulb, even though
                // the raw code is still held; Tv mode also gives "".
                if (this.CameraModel.IsPropertyAeModeDialForAv() == false &&
                    this.CameraModel.IsPropertyAeModeDialForBulb() == false)
                    return "";
                // For example, a raw code of 0x30 looks up "f/5.6".
                return this.valuemapping.GetValue(_value);
            }
            set
            {
                if (this.IsReadonly()) return;
                if (this.IsSupported() == false) return;

                // "AV-Flat" is accepted and ignored without any upload or log entry.
                if (value.Equals("AV-Flat"))
                {
                    return;
                }
                
                var id = this.CurrentValuePairs().GetKey(value);
                var condition = false;
                condition |= id == uint.MaxValue;
                condition |= string.IsNullOrWhiteSpace(value);
                condition |= value == this.Value;
                condition |= this.CurrentValuePairsForSave().Any(kvp => kvp.Key.Equals(id)) == false;
                if (condition )
                {
                    // A failure is logged only when the requested value differs from the current
                    // one, so setting the same value again returns silently.
                    if (value != this.Value)
                    {
                        Logger.LogInfo(SystemText.Format_UnableToSetPropertyValue.SafeFormat(this.Name)); 
                    }
                    return;
                }
                // _value is set from id after the upload instead of being read back from the
                // camera. The call to CurrentValuePairs returns the cache unchanged while the
                // cache is non-empty.
                this.UploadPropertyValueToCamera(PropID, 0, id);
                CurrentValuePairs();
                this._value = id;
            }
        }

        List<KeyValuePair<uint,string>> valuemapping
        {
            get
            {
                // Some codes share a label (0x0c and 0x0d both give "f/1.2"), so the lookup from
                // label back to code is not one-to-one. Which code GetKey returns for such a label
                // depends on its implementation.
                var values = new List<KeyValuePair<uint, string>>()
                {
                    new KeyValuePair<uint, string>(0x08, "f/1"),
                    new KeyValuePair<uint, string>(0x0b, "f/1.1"),
                    new KeyValuePair<uint, string>(0x0c, "f/1.2"),
                    new KeyValuePair<uint, string>(0x0d, "f/1.2"),
                    new KeyValuePair<uint, string>(0x10, "f/1.4"),
                    new KeyValuePair<uint, string>(0x13, "f/1.6"),
                    new KeyValuePair<uint, string>(0x14, "f/1.8"),
                    new KeyValuePair<uint, string>(0x15, "f/1.8"),
                    new KeyValuePair<uint, string>(0x18, "f/2"),
                    new KeyValuePair<uint, string>(0x1b, "f/2.2"),
                    new KeyValuePair<uint, string>(0x1c, "f/2.5"),
                    new KeyValuePair<uint, string>(0x1d, "f/2.5"),
                    new KeyValuePair<uint, string>(0x20, "f/2.8"),
                    new KeyValuePair<uint, string>(0x23, "f/3.2"),
                    new KeyValuePair<uint, string>(0x24, "f/3.5"),
                    new KeyValuePair<uint, string>(0x25, "f/3.5"),
                    new KeyValuePair<uint, string>(0x28, "f/4"),
                    new KeyValuePair<uint, string>(0x2b, "f/4.5"),
                    new KeyValuePair<uint, string>(0x2c, "f/4.5"),
                    new KeyValuePair<uint, string>(0x2d, "f/5.0"),
                    new KeyValuePair<uint, string>(0x30, "f/5.6"),
                    new KeyValuePair<uint, string>(0x33, "f/6.3"),
                    new KeyValuePair<uint, string>(0x34, "f/6.7"),
                    new KeyValuePair<uint, string>(0x35, "f/7.1"),
                    new KeyValuePair<uint, string>(0x38, "f/8"),
                    new KeyValuePair<uint, string>(0x3b, "f/9"),
                    new KeyValuePair<uint, string>(0x3c, "f/9.5"),
                    new KeyValuePair<uint, string>(0x3d, "f/10"),
                    new KeyValuePair<uint, string>(0x40, "f/11"),
                    new KeyValuePair<uint, string>(0x43, "f/13"),
                    new KeyValuePair<uint, string>(0x44, "f/13"),
                    new KeyValuePair<uint, string>(0x45, "f/14"),
                    new KeyValuePair<uint, string>(0x48, "f/16"),
                    new KeyValuePair<uint, string>(0x4b, "f/18"),
                    new KeyValuePair<uint, string>(0x4c, "f/19"),
                    new KeyValuePair<uint, string>(0x4d, "f/20"),
                    new KeyValuePair<uint, string>(0x50, "f/22"),
                    new KeyValuePair<uint, string>(0x53, "f/25"),
                    new KeyValuePair<uint, string>(0x54, "f/27"),
                    new KeyValuePair<uint, string>(0x55, "f/29"),
                    new KeyValuePair<uint, string>(0x58, "f/32"),
                    new KeyValuePair<uint, string>(0x5b, "f/36"),
                    new KeyValuePair<uint, string>(0x5c, "f/38"),
                    new KeyValuePair<uint, string>(0x5d, "f/40"),
                    new KeyValuePair<uint, string>(0x60, "f/45"),
                    new KeyValuePair<uint, string>(0x63, "f/51"),
                    new KeyValuePair<uint, string>(0x64, "f/54"),
                    new KeyValuePair<uint, string>(0x65, "f/57"),
                    new KeyValuePair<uint, string>(0x68, "f/64"),
                    new KeyValuePair<uint, string>(0x6b, "f/72"),
                    new KeyValuePair<uint, string>(0x6c, "f/76"),
                    new KeyValuePair<uint, string>(0x6d, "f/80"),
                    new KeyValuePair<uint, string>(0x70, "f/91"),
                    new KeyValuePair<uint, string>(uint.MaxValue, "f/Unknown")

                };
                return values;
            }
        }


        /// <summary>
        /// Downloads the allowed values on every call and bypasses the cache. A null result becomes
        /// an empty list, which makes the setter's membership test reject every code.
        /// </summary>
        private IEnumerable<KeyValuePair<uint, string>> CurrentValuePairsForSave()
        {
            List<KeyValuePair<uint, string>> list;
            DownloadPropertyDescValuesFromCamera(PropID, this.valuemapping, out list);
            if (list == null) list = new List<KeyValuePair<uint, string>>();
            list.RemoveByValue("Unknown");
            return list;
        }

        protected override List<KeyValuePair<uint, string>> CurrentValuePairs()
        {
            if (_cache != null && _cache.Count > 0) return _cache;
            // Without a lens the method returns a new empty list and leaves the cache untouched,
            // so a later call with a lens attached will still download.
            if (this.CameraModel.IsLensAttached == false) return new List<KeyValuePair<uint, string>>();
            if (this.CameraModel.IsPropertyAeModeDialForAvTv() || this.CameraModel.IsPropertyAeModeDialForBulb())
            {
                DownloadPropertyDescValuesFromCamera(PropID, this.valuemapping, out this._values);
                this._values.RemoveByValue("Unknown");
                // The cache is filled only with a non-empty result, so an empty download is tried
                // again on the next call.
                if (this._values.Count > 0) this._cache = this._values;
            }
            // Outside Av/Tv and Bulb modes this returns whatever _values last held, or an empty
            // list until a download has happened.
            return this._values;
        }
    }
}
