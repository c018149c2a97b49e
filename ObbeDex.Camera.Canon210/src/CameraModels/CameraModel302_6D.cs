using System.Collections.Generic;
using System.Drawing;

using static ObbeDex.Camera.Canon210.EDSDKLib.EDSDK;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Helpers;

namespace ObbeDex.Camera.Canon210.CameraModels
{
    /// <summary>
    /// Model 302 (6D). Registers EVF itself, so the later IsSupport(EVF) check sees it.
    /// </summary>
    public class CameraModel302_6D : CameraModel
    {
        /// <summary>
        /// The base constructor receives 302 as the model id.
        /// </summary>
        public CameraModel302_6D(CameraController inCamera, EdsDeviceInfo inDeviceInfo) : base(inCamera, inDeviceInfo, 302)
        {
        }

        public override int PropertyDigicProcessor
        {
            get
            {
                return 5;
            }
        }

        public override int TypeOfRelease
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// 5472 x 3648 is a 3:2 frame of about 20.0 megapixels.
        /// </summary>
        public override Size LargeJpegSize()
        {
            return new Size(5472, 3648);
        }

        protected override void RegisterPropertiesOptional()
        {
            // The base registrations run first, and the model-specific entries are added after
            // them.
            base.RegisterPropertiesOptional();
            RegisterIsSupport(CameraIsSupportEnum.FocusPoint);
            RegisterIsSupport(CameraIsSupportEnum.MirrorLockOverUsb);
            // EVF must be registered before PropertyAeMode, which reads IsSupport(EVF) when it is
            // built.
            RegisterIsSupport(CameraIsSupportEnum.Liveview);
            this.Properties.Register(new Constant(this, CameraPropertyEnum.ModelxD, "6D"));
            this.Properties.Register(new PropertyOwner(this, false));
            this.Properties.Register(new PropertyArtist(this, false));
            this.Properties.Register(new PropertyCopyright(this, false));
            this.Properties.Register(new PropertyBatteryLevel(this, 4));
            // PropertyAeMode's setter only accepts keys found in this list. BULB, MANUAL, AV, TV
            // and PROGRAM can be chosen, and scene modes cannot.
            this.Properties.Register(new PropertyAeMode(this, (!IsSupport(CameraIsSupportEnum.Liveview)), new List<KeyValuePair<uint, string>>
            {
                new KeyValuePair<uint, string>(4u, "BULB"),
                new KeyValuePair<uint, string>(3u, "MANUAL"),
                new KeyValuePair<uint, string>(2u, "AV"),
                new KeyValuePair<uint, string>(1u, "TV"),
                new KeyValuePair<uint, string>(0u, "PROGRAM")
            }));
            // The labels are lower-cased; this model has no custom functions but has a separate
            // mirror-up setting.
            this.Properties.Register(new PropertyMirrorUpSetting(this, new List<KeyValuePair<uint, string>>
            {
                new KeyValuePair<uint, string>(0u,  "off".ToLower()),
                new KeyValuePair<uint, string>(1u,  "on".ToLower())
            }, false));
        }
    }
}
