using System.Collections.Generic;
using System.Drawing;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210.CameraModels
{
    public class CameraModel288_1100D : CameraModel
    {
        public CameraModel288_1100D(CameraController inCamera, EDSDKLib.EDSDK.EdsDeviceInfo inDeviceInfo) : base(inCamera, inDeviceInfo, 288)
        {
        }
        public override int PropertyDigicProcessor { get { return 4; } }
        public override int TypeOfRelease { get { return 2; } }
        public override Size LargeJpegSize()
        {
            return new Size(4272, 2848);
        }
        protected override void RegisterPropertiesOptional()
        {
            base.RegisterPropertiesOptional();
            RegisterIsSupport(CameraIsSupportEnum.AeBracket);
            RegisterIsSupport(CameraIsSupportEnum.AFPointSelectExtAndAutoSelectOut);
            this.Properties.Register(new Constant(this, CameraPropertyEnum.ModelxD, "1100D-T3"));
            this.Properties.Register(new PropertyOwner(this, false));
            this.Properties.Register(new PropertyArtist(this, false));
            this.Properties.Register(new PropertyCopyright(this, false));
            // Battery level is registered with 3 here, while models 269 and 286 pass 4.
            this.Properties.Register(new PropertyBatteryLevel(this, 3));
            this.Properties.Register(new PropertyAeMode(this,  !this.IsSupport(CameraIsSupportEnum.BulbSetting), new List<KeyValuePair<uint, string>>()
            {

                new KeyValuePair<uint, string>(EDSDKLib.EDSDK.AEMode_Manual, "MANUAL"),
                new KeyValuePair<uint, string>(EDSDKLib.EDSDK.AEMode_Av, "AV"),
                new KeyValuePair<uint, string>(EDSDKLib.EDSDK.AEMode_Tv, "TV"),
                new KeyValuePair<uint, string>(EDSDKLib.EDSDK.AEMode_Program, "PROGRAM")
            }
            ));
        }
    }
}
