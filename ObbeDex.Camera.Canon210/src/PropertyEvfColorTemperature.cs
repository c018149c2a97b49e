/*
 * Exposes the live-view color temperature as a text property. Download reads camera property 1283
 * into a cached uint and sets support from the result code. The getter formats that cached number,
 * and the setter validates, clamps and uploads a new value before updating the cache.
 */
using System;
using System.Globalization;
using ObbeDex.Common;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210
{
    public class PropertyEvfColorTemperature : PropertyBaseUint
    {
        private const uint PropID = 1283u;

        private const CameraPropertyEnum Prop = CameraPropertyEnum.LiveviewColorTemperature;

        private uint _value;
    
        public PropertyEvfColorTemperature(CameraModel cameramodel)
            : base(cameramodel, Prop, false)
        {
        }

        public override void Download()
        {
            err = DownloadPropertyValueFromCamera(PropID, 0, out this._value);
            // Support is recomputed on every download, so a read that returns a nonzero code marks
            // the property unsupported.
            isSupported = err.Equals(0u);
        }

        public override String Value
        {
            get
            {
                return _value.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                // Writes to a read-only or unsupported property are dropped without any message.
                if (IsReadonly())
                {
                    return;
                }

                if (!IsSupported())
                {
                    return;
                }

                // Text that is not a number or is negative is ignored. Numbers
                // that parse are clamped to 2800–10000, so 12000 is sent as 10000.
                uint num;
                if (!uint.TryParse(value, NumberStyles.Integer, CultureInfo.CurrentCulture, out num))
                {
                    return;
                }
                if (num < 2800)
                {
                    num = 2800;
                }

                if (num > 10000)
                {
                    num = 10000;
                }

                // The upload comes first and the cache follows, so the getter then shows the
                // clamped number.
                UploadPropertyValueToCamera(PropID, 0, num);
                this._value = num;
            }
        }
    }
}
