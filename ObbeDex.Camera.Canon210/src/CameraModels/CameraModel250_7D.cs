using System.Collections.Generic;

using static ObbeDex.Camera.Canon210.EDSDKLib.EDSDK;
using ObbeDex.Common.MessageBusArgs;

using System.Drawing;

namespace ObbeDex.Camera.Canon210.CameraModels
{
    public class CameraModel250_7D : CameraModel
    {
        public override int PropertyDigicProcessor
        {
            get
            {
                return 4;
            }
        }

        public override int TypeOfRelease
        {
            get
            {
                return 2;
            }
        }

        public CameraModel250_7D(CameraController inCamera, EdsDeviceInfo inDeviceInfo) : base(inCamera, inDeviceInfo, 250)
        {
        }

        /// <summary>
        /// Fixed pixel size for the large JPEG; 5184 / 3456 gives a 3:2 frame.
        /// </summary>
        public override Size LargeJpegSize()
        {
            return new Size(5184, 3456);
        }

        protected override void RegisterPropertiesOptional()
        {
            base.RegisterPropertiesOptional();
            // Support flags are registered right after the base set and before any model property.
            RegisterIsSupport(Common.MessageBusArgs.CameraIsSupportEnum.FocusPoint);
            RegisterIsSupport(Common.MessageBusArgs.CameraIsSupportEnum.MirrorLockOverUsb);
            this.Properties.Register(new Constant(this, CameraPropertyEnum.ModelxD, "7D"));
            this.Properties.Register(new PropertyOwner(this, false));
            this.Properties.Register(new PropertyArtist(this, false));
            this.Properties.Register(new PropertyCopyright(this, false));
            this.Properties.Register(new PropertyBatteryLevel(this, 4));
            // Live view support is read at registration time. The list offers five modes, with
            // BULB at code 4.
            this.Properties.Register(new PropertyAeMode(this, (!IsSupport(Common.MessageBusArgs.CameraIsSupportEnum.Liveview)), new List<KeyValuePair<uint, string>>
            {
                new KeyValuePair<uint, string>(4u, "BULB"),
                new KeyValuePair<uint, string>(3u, "MANUAL"),
                new KeyValuePair<uint, string>(2u, "AV"),
                new KeyValuePair<uint, string>(1u, "TV"),
                new KeyValuePair<uint, string>(0u, "PROGRAM")
            }));
            this.Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.PropertyCFnEx7, 1551, new List<KeyValuePair<uint, string>>
            {
                new KeyValuePair<uint, string>(0u, "Off"),
                new KeyValuePair<uint, string>(1u, "On")
            }));
            // Unlike the two-choice switch above, this one has three states, with Auto at code 1
            // between Off and On.
            this.Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.PropertyCFnEx8, 513, new List<KeyValuePair<uint, string>>
            {
                new KeyValuePair<uint, string>(0u, "Off"),
                new KeyValuePair<uint, string>(1u, "Auto"),
                new KeyValuePair<uint, string>(2u, "On")
            }));
        }
    }
}
