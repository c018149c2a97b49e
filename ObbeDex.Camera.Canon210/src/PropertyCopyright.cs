using System;
using ObbeDex.Basics;
using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210
{
    public class PropertyCopyright : PropertyBaseString
    {
        private const uint PropID = EDSDK.PropID_Copyright;
        private const CameraPropertyEnum Prop = CameraPropertyEnum.Copyright;

        private string _value;
        public PropertyCopyright(CameraModel cameramodel, bool isreadonly)
            : base(cameramodel, Prop, isreadonly)
        {
        }

        public override void Download()
        {
            err = this.DownloadPropertyValueFromCamera(PropID, 0, out _value);
            // Support is re-evaluated on every download, so a later failed read marks the property
            // unsupported.
            this.isSupported = err.Equals(EDSDK.EDS_ERR_OK);
        }
        public override string Value
        {
            get
            {
                // While unsupported, the getter overwrites _value with the not-supported message,
                // so the old text is lost.
                if (this.IsSupported() == false)
                    this._value = SystemText.Message_NotSupported;
                return this._value;
            }
            set
            {
                if (this.IsReadonly()) return;
                if (this.IsSupported() == false) return;
                // Unchanged text is not sent again.
                if (value.Equals(this.Value)) return;
                // The local copy takes the new text after the upload call, whose result is not
                // read here.
                this.UploadPropertyValueToCamera(PropID, 0, value);
                this._value = value;
            }
        }
    }
}
