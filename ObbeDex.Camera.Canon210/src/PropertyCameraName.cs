/*
 * Reads the camera's product name string once per Download and exposes it as a value that cannot
 * be set. Support is taken from whether the SDK read returned the OK code. When unsupported, the
 * getter overwrites the stored name with the localized not-supported message, and that text
 * persists until a later successful Download replaces it.
 */
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210
{
    public class PropertyCameraName:PropertyBaseString
    {
        private const uint PropID = EDSDKLib.EDSDK.PropID_ProductName;
        /// <summary>
        /// The property name passed to the base is the enum's zero value, since no dedicated member
        /// is used.
        /// </summary>
        private const CameraPropertyEnum Prop = default(CameraPropertyEnum);
        private string _value;
        public PropertyCameraName(CameraModel cameramodel)
            : base(cameramodel, Prop, true)
        {
        }

        public override void Download()
        {
            err = DownloadPropertyValueFromCamera(EDSDKLib.EDSDK.PropID_ProductName,0, out _value);
            isSupported = err.Equals((uint)EDSDKLib.ErrorCodeENUM.EDS_ERR_OK);
        }
        public override string Value
        {
            get
            {
                if (!IsSupported()) _value = SystemText.Message_NotSupported;
                return _value;
            }
            set
            {
                
            }
        }
    }
}
