/*
 * Exposes the camera's owner string, property id 0x4, through the base string helpers with the
 * default 32-byte Size. Download sets support from the read result, and the setter uploads only
 * changed text.
 */
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210
{
    public class PropertyOwner : PropertyBaseString
    {
        #region Constructors & Destructors

        public PropertyOwner(CameraModel cameramodel, bool isreadonly)
            : base(cameramodel, Prop, isreadonly)
        {
        }

        #endregion

        #region Member Variables

        private const uint PropID = 0x4;
        private const CameraPropertyEnum Prop = CameraPropertyEnum.Owner;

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
                if (!IsSupported())
                    _value = SystemText.Message_NotSupported;

                return _value;
            }

            set
            {
                if (IsReadonly())
                    return;
                if (!IsSupported())
                    return;
                // Equals is called on value, so assigning null throws; the comparison is ordinal
                // and case-sensitive.
                if (value.Equals(Value))
                    return;

                UploadPropertyValueToCamera(PropID, 0, value);
                // The untruncated text is cached: a 40-character owner is sent as its first 31
                // characters, but _value keeps all 40.
                _value = value;
            }
        }

        #endregion
    }
}
