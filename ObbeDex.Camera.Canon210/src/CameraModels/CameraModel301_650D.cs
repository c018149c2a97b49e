/*
 * Registers the 650D body's support flags and properties on top of what the base class registers,
 * and reports its large JPEG size. The constructor hands ID 301 to the base class, and
 * RegisterPropertiesOptional calls the base version before adding its own entries. One of the
 * later entries depends on an earlier one: the AE mode flag is computed from IsSupport at the
 * moment of registration.
 */
using System.Collections.Generic;
using System.Drawing;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210.CameraModels
{
    /// <summary>
    /// Canon 650D body, ID 301. Its registrations match the 600D except for the processor
    /// generation and battery argument.
    /// </summary>
    public class CameraModel301_650D : CameraModel
    {
        public override int PropertyDigicProcessor { get { return 5; } }
        public override int TypeOfRelease { get { return 2; } }
        public CameraModel301_650D(CameraController inCamera, EDSDKLib.EDSDK.EdsDeviceInfo inDeviceInfo) : base(inCamera, inDeviceInfo, 301)
        {
        }

        protected override void RegisterPropertiesOptional()
        {
            // Base registrations run first, so the model-specific entries below are added after
            // them.
            base.RegisterPropertiesOptional();
            // These support flags are registered before the properties, so IsSupport queries made
            // below can see them.
            RegisterIsSupport(CameraIsSupportEnum.AeBracket);
            RegisterIsSupport(CameraIsSupportEnum.AFPointSelectExtAndAutoSelectOut);
            // The model name is a fixed constant, "650D-T4i", not a value read from the camera.
            this.Properties.Register(new Constant(this, CameraPropertyEnum.ModelxD, "650D-T4i"));
            this.Properties.Register(new PropertyOwner(this, false));
            this.Properties.Register(new PropertyArtist(this, false));
            this.Properties.Register(new PropertyCopyright(this, false));
            this.Properties.Register(new PropertyBatteryLevel(this, 3));
            // The flag is the negation of BulbSetting support, which this body never registers, so
            // its value comes only from the base class; the mode list has no Bulb entry.
            this.Properties.Register(new PropertyAeMode(this, !this.IsSupport(CameraIsSupportEnum.BulbSetting), new List<KeyValuePair<uint, string>>()
            {
                new KeyValuePair<uint, string>(EDSDKLib.EDSDK.AEMode_Manual, "MANUAL"),
                new KeyValuePair<uint, string>(EDSDKLib.EDSDK.AEMode_Av, "AV"),
                new KeyValuePair<uint, string>(EDSDKLib.EDSDK.AEMode_Tv, "TV"),
                new KeyValuePair<uint, string>(EDSDKLib.EDSDK.AEMode_Program, "PROGRAM")
            }
            ));
            // CFnEx uses custom-function code 0x060F with a two-entry list, Off=0 and On=1.
            this.Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.CFnEx, 0x060F, new List<KeyValuePair<uint, string>>()
            {
                new KeyValuePair<uint, string>(0x00, "Off"),
                new KeyValuePair<uint, string>(0x01, "On"), 
            }));
            // Noise reduction uses custom function 0x0201: Off=0, Auto=1, On=2.
            this.Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.NoiseReduction, 0x0201, new List<KeyValuePair<uint, string>>()
            {
                new KeyValuePair<uint, string>(0x00, "Off"),
                new KeyValuePair<uint, string>(0x1, "Auto"),
                new KeyValuePair<uint, string>(0x2, "On"),
            }));
        }
        public override Size LargeJpegSize()
        {
            // This is the same 5184 x 3456 size the 600D reports.
            return new Size(5184, 3456);
        }
    }
}
