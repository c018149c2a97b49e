/*
 * Reads and writes noise reduction through raw property ID 0x0411. Download reads the raw code,
 * sets Startup from the first successful read and calls CurrentValuePairs. Both value lookups and
 * the setter's checks use the one list that CurrentValuePairs returns. No code in this class adds
 * entries to that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210
{
    /// <summary>
    /// Noise reduction, read by raw property ID. Its value list is readonly and is created empty in
    /// this class.
    /// </summary>
    public class PropertyNoiseReduction : PropertyBaseUint
    {
        private const uint PropID = 0x0411;
        private const CameraPropertyEnum Prop = CameraPropertyEnum.NoiseReduction;

        private uint _value;
        private readonly List<KeyValuePair<uint, string>> _values = new List<KeyValuePair<uint, string>>();

        public PropertyNoiseReduction(CameraModel cameramodel)
            : base(cameramodel, Prop, false)
        {
        }

        public override void Download()
        {
            err = this.DownloadPropertyValueFromCamera(PropID, 0, out _value);
            if (err.Equals(EDSDK.EDS_ERR_OK) && this.Startup.Equals(SystemText.Message_NotSupported)) this.Startup = this.Value;
            CurrentValuePairs();
        }

        public override string Value
        {
            // The label comes from _values, not from a fixed table, so the result depends on what
            // that list holds.
            get { return this.CurrentValuePairs().GetValue(_value); }
            set
            {
                if (this.IsReadonly()) return;
                if (this.IsSupported() == false) return;
                var id = CurrentValuePairs().GetKey(value);
                var condition = false;
                condition |= id == uint.MaxValue;
                condition |= value == this.Value;
                condition |= this.CurrentValuePairs().Any(kvp => kvp.Value.Equals(value, StringComparison.InvariantCultureIgnoreCase)) == false;
                if (condition)
                {
                    if (value != this.Value)
                    {
                        Logger.LogUI(SystemText.Format_UnableToSetPropertyValue.SafeFormat(this.Name));
                    }
                    return;
                }
                this.UploadPropertyValueToCamera(PropID, 0, id);
                // The local code is updated without reading it back from the camera.
                _value = id;
            }
        }

        protected override List<KeyValuePair<uint, string>> CurrentValuePairs()
        {
            return _values;
        }
    }
}
