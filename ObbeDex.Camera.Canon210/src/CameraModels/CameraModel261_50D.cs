using System.Collections.Generic;
using System.Drawing;
using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common.MessageBusArgs;

// ReSharper disable InconsistentNaming
namespace ObbeDex.Camera.Canon210.CameraModels
{
    public class CameraModel261_50D : CameraModel
    {
        public override int PropertyDigicProcessor { get { return 4; } }
        public override int TypeOfRelease { get { return 1; } }
        public CameraModel261_50D(CameraController inCamera, EDSDK.EdsDeviceInfo inDeviceInfo)
            : base(inCamera, inDeviceInfo, 261)
        {

        }

        protected override void RegisterPropertiesOptional()
        {
            base.RegisterPropertiesOptional();

            this.RegisterIsSupport(CameraIsSupportEnum.DpofSupportEvent);
            this.RegisterIsSupport(CameraIsSupportEnum.HDCapability);

            this.Properties.Register(new Constant(this, CameraPropertyEnum.ModelxD, "50D"));
            this.Properties.Register(new PropertyOwner(this, false));
            this.Properties.Register(new PropertyArtist(this, false));
            this.Properties.Register(new PropertyCopyright(this, false));


            this.Properties.Register(new PropertyBatteryLevel(this, 2));

            // The first argument is true only when Liveview is not registered as supported. This
            // method registers only DpofSupportEvent and HDCapability, so the value depends on
            // what the base registered. The list maps raw codes to names, for example 3 to MANUAL
            // and 0 to PROGRAM.
            this.Properties.Register(new PropertyAeMode(this, !this.IsSupport(CameraIsSupportEnum.Liveview),
                new List<KeyValuePair<uint, string>>
                    {
                        new KeyValuePair<uint, string>(3, "MANUAL"),
                        new KeyValuePair<uint, string>(2, "AV"),
                        new KeyValuePair<uint, string>(1, "TV"),
                        new KeyValuePair<uint, string>(0, "PROGRAM")
                    }));  

            // Each extended custom function pairs a property enum with a number, here 0x60F, and
            // labels for its raw values. Here 0 maps to Off and 1 maps to On.
            this.Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.CustomFunctionsExC, 0x60F, //1551
                    new List<KeyValuePair<uint, string>>
                        {
                            new KeyValuePair<uint, string>(0, "Off"),
                            new KeyValuePair<uint, string>(1, "On")
                        }));
            // This one has three labelled values: 0 Off, 1 Auto and 2 On.
            this.Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.CustomFunctionsExD, 0x201, //513
                    new List<KeyValuePair<uint, string>>
                        {
                            new KeyValuePair<uint, string>(0, "Off"),
                            new KeyValuePair<uint, string>(1, "Auto"),
                            new KeyValuePair<uint, string>(2, "On")
                        }));
        }

        /// <summary>
        /// A fixed pixel size that is not read from the camera: 4752 by 3168.
        /// </summary>
        public override Size LargeJpegSize()
        {
            return new Size(4752, 3168);
        }
    }
}
