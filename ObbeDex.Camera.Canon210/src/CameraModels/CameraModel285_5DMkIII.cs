using System.Collections.Generic;
using System.Drawing;
using System;

using static ObbeDex.Camera.Canon210.EDSDKLib.EDSDK;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.MessageBusArgs;

using ObbeDex.Common;
using ObbeDex.Basics.Extensions;

namespace ObbeDex.Camera.Canon210.CameraModels
{
    public class CameraModel285_5DMkIII : CameraModel
    {
        public override int PropertyDigicProcessor
        {
            get
            {
                return 5;
            }
        }

        /// <summary>
        /// The value 2 equals ReleaseCommandParameterEnum.Both, so this body accepts either release
        /// command.
        /// </summary>
        public override int TypeOfRelease
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// 5760 x 3840 is a 3:2 frame of about 22.1 megapixels.
        /// </summary>
        public override Size LargeJpegSize()
        {
            return new Size(5760, 3840);
        }

        public CameraModel285_5DMkIII(CameraController inCamera, EdsDeviceInfo inDeviceInfo) : base(inCamera, inDeviceInfo, 285)
        {
        }

        protected override void RegisterPropertiesOptional()
        {
            // The base call runs first so that the shared properties exist before the
            // model-specific ones are added.
            base.RegisterPropertiesOptional();
            RegisterIsSupport(CameraIsSupportEnum.FocusPoint);
            RegisterIsSupport(CameraIsSupportEnum.MirrorLockOverUsb);
            // EVF must be registered before PropertyAeMode is built, because that line reads
            // IsSupport(EVF).
            RegisterIsSupport(CameraIsSupportEnum.Liveview);
            this.Properties.Register(new Constant(this, CameraPropertyEnum.ModelxD, "5D-MkIII"));
            this.Properties.Register(new PropertyBatteryLevel(this, 4));
            // The five keys, 0 to 4, match PropertyAeMode's own name table. Its setter checks this
            // list, so only these five modes can be written.
            this.Properties.Register(new PropertyAeMode(this, (!IsSupport(CameraIsSupportEnum.Liveview)), new List<KeyValuePair<uint, string>>
            {
                new KeyValuePair<uint, string>(4u, "BULB"),
                new KeyValuePair<uint, string>(3u, "MANUAL"),
                new KeyValuePair<uint, string>(2u, "AV"),
                new KeyValuePair<uint, string>(1u, "TV"),
                new KeyValuePair<uint, string>(0u, "PROGRAM")
            }));
            // This uses the same two-state mirror-up setting as the 6D.
            this.Properties.Register(new PropertyMirrorUpSetting(this, new List<KeyValuePair<uint, string>>
            {
                new KeyValuePair<uint, string>(0u,  "off".ToLower()),
                new KeyValuePair<uint, string>(1u,  "on".ToLower())
            }, false));
        }
    }
}
