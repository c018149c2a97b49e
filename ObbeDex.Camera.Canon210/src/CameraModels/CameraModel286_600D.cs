using System.Collections.Generic;
using System.Drawing;
using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210.CameraModels
{
    public class CameraModel286_600D : CameraModel
    {
        public override int PropertyDigicProcessor { get { return 4; } }
        public override int TypeOfRelease { get { return 2; } }

        public CameraModel286_600D(CameraController inCamera, EDSDK.EdsDeviceInfo inDeviceInfo) : base(inCamera, inDeviceInfo, 286)
        {
        }
        protected override void RegisterPropertiesOptional()
        {
            base.RegisterPropertiesOptional();
            RegisterIsSupport(CameraIsSupportEnum.AeBracket);
            RegisterIsSupport(CameraIsSupportEnum.AFPointSelectExtAndAutoSelectOut);
            this.Properties.Register(new Constant(this, CameraPropertyEnum.ModelxD, "600D-T3i"));
            this.Properties.Register(new PropertyOwner(this, false));
            this.Properties.Register(new PropertyArtist(this, false));
            this.Properties.Register(new PropertyCopyright(this, false));
            this.Properties.Register(new PropertyBatteryLevel(this, 4));
            // BulbSetting is not registered for this model, so the second argument takes the
            // negation of whatever IsSupport returns for an unregistered flag.
            this.Properties.Register(new PropertyAeMode(this, !this.IsSupport(CameraIsSupportEnum.BulbSetting), new List<KeyValuePair<uint, string>>()
            {
                new KeyValuePair<uint, string>(EDSDK.AEMode_Manual, "MANUAL"),
                new KeyValuePair<uint, string>(EDSDK.AEMode_Av, "AV"),
                new KeyValuePair<uint, string>(EDSDK.AEMode_Tv, "TV"),
                new KeyValuePair<uint, string>(EDSDK.AEMode_Program, "PROGRAM")
            }
            ));
            // Exposes raw custom function 0x060F under CFnEx as a two-entry Off/On list.
            this.Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.CFnEx, 0x060F, new List<KeyValuePair<uint, string>>()
            {
                new KeyValuePair<uint, string>(0x00, "Off"),
                new KeyValuePair<uint, string>(0x01, "On"), 
            }));
            // Noise reduction for this model goes through PropertyCFnEx with raw ID 0x0201 and a
            // three-way Off/Auto/On list, rather than through PropertyNoiseReduction.
            this.Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.NoiseReduction, 0x0201, new List<KeyValuePair<uint, string>>()
            {
                new KeyValuePair<uint, string>(0x00, "Off"),
                new KeyValuePair<uint, string>(0x1, "Auto"),
                new KeyValuePair<uint, string>(0x2, "On"),
            }));
        }
        public override Size LargeJpegSize()
        {
            return new Size(5184, 3456);
        }
    }
}
