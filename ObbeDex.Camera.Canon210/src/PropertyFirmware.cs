/*
 * Exposes the camera's firmware text as a read-only string property. Download reads property id
 * 0x7 through the base helper and sets support from the result. The getter returns the localized
 * not-supported message when the property is unsupported.
 */
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210
{
    public class PropertyFirmware : PropertyBaseString
    {
        #region Constructors & Destructors

        public PropertyFirmware(CameraModel cameramodel)
            : base(cameramodel, Prop, true)
        {
        }

        #endregion

        #region Member Variables

        private const uint PropID = 0x7;
        private const CameraPropertyEnum Prop = CameraPropertyEnum.Firmware;

        private string _value;

        #endregion

        #region Implements PropertyBase<uint>

        public override void Download()
        {
            err = DownloadPropertyValueFromCamera(PropID, 0, out _value);
            isSupported = err == 0;
        }

        public override string Value
        {
            get
            {
                // This overwrites the cached text, which stays replaced until the next Download.
                if (!IsSupported())
                    _value = SystemText.Message_NotSupported;

                return _value;
            }

            set
            {
                // Do nothing
            }
        }

        #endregion
    }
}
