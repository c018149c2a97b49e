/*
 * Defines camera model 269, with DIGIC processor 5, release type 2 and a large JPEG size of 5184 x
 * 3456. RegisterPropertiesOptional runs the base registration first, then adds support flags and
 * this model's properties. The order inside it matters: BulbSetting is registered before the AE
 * mode property is built, because that property's second argument is the negation of
 * IsSupport(BulbSetting), read at the moment of construction.
 */
using System.Collections.Generic;
using System.Drawing;
using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210.CameraModels
{
    public class CameraModel269_1Dx : CameraModel
    {
        public override int PropertyDigicProcessor { get { return 5; } }
        public override int TypeOfRelease { get { return 2; } }
        public override Size LargeJpegSize() => new Size(5184, 3456);

        public CameraModel269_1Dx(CameraController inCamera, EDSDK.EdsDeviceInfo inDeviceInfo) : base(inCamera, inDeviceInfo, 269)
        {
        }
        protected override void RegisterPropertiesOptional()
        {
            base.RegisterPropertiesOptional();
            RegisterIsSupport(CameraIsSupportEnum.AeBracket);
            RegisterIsSupport(CameraIsSupportEnum.AFPointSelectExtAndAutoSelectOut);
            RegisterIsSupport(CameraIsSupportEnum.BulbSetting);
            this.Properties.Register(new Constant(this, CameraPropertyEnum.ModelxD, "1Dx"));
            this.Properties.Register(new PropertyBatteryLevel(this, 4));
            // Only this model's AE mode list includes BULB; the 600D and 1100D lists start at
            // MANUAL.
            this.Properties.Register(new PropertyAeMode(this,  !this.IsSupport(CameraIsSupportEnum.BulbSetting), new List<KeyValuePair<uint, string>>()
            {
                new KeyValuePair<uint, string>(EDSDKLib.EDSDK.AEMode_Bulb, "BULB"),
                new KeyValuePair<uint, string>(EDSDKLib.EDSDK.AEMode_Manual, "MANUAL"),
                new KeyValuePair<uint, string>(EDSDKLib.EDSDK.AEMode_Av, "AV"),
                new KeyValuePair<uint, string>(EDSDKLib.EDSDK.AEMode_Tv, "TV"),
                new KeyValuePair<uint, string>(EDSDKLib.EDSDK.AEMode_Program, "PROGRAM")
            }
            ));
            // The mirror-up list pairs each SDK constant with a lowercase label; ToLower leaves
            // "off" and "on" unchanged.
            this.Properties.Register(new PropertyMirrorUpSetting(this, new List<KeyValuePair<uint, string>>()
            {
                new KeyValuePair<uint, string>(EDSDK.MirrorUpSetting_Disable, "off".ToLower()),
                new KeyValuePair<uint, string>(EDSDK.MirrorUpSetting_Enable, "on".ToLower()), 
            }, false));
        }
    }
}
