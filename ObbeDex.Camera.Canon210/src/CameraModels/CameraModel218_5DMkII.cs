/*
 * Describes camera model 218 by overriding values and registrations of CameraModel; the
 * constructor passes 218 to the base. RegisterPropertiesOptional runs the base registrations
 * first, then adds support flags and then properties, so the AE mode property can read a flag
 * registered just above it. The processor number, release type and large JPEG size are fixed
 * values returned by overrides.
 */
using System.Collections.Generic;
using System.Drawing;

using static ObbeDex.Camera.Canon210.EDSDKLib.EDSDK;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Helpers;

using ObbeDex.Common;
using ObbeDex.Basics.Extensions;

namespace ObbeDex.Camera.Canon210.CameraModels
{
    /// <summary>
    /// Model 218 (5D Mark II). Its release type is 1, while the 7D, 6D and 5D Mark III use 2.
    /// </summary>
    public class CameraModel218_5DMkII : CameraModel
    {
        /// <summary>
        /// Returns the plain number 4 rather than casting a DigicProcessor value as some other
        /// models do.
        /// </summary>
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
                return 1;
            }
        }

        public CameraModel218_5DMkII(CameraController inCamera, EdsDeviceInfo inDeviceInfo) : base(inCamera, inDeviceInfo, 218)
        {
        }

        protected override void RegisterPropertiesOptional()
        {
            base.RegisterPropertiesOptional();
            // FocusPoint and MirrorLockOverUsb are only flagged here; no property registered in
            // this method reads them.
            RegisterIsSupport(CameraIsSupportEnum.FocusPoint);
            RegisterIsSupport(CameraIsSupportEnum.MirrorLockOverUsb);
            // EVF must be registered before PropertyAeMode, which reads IsSupport(EVF) as it is
            // constructed.
            RegisterIsSupport(CameraIsSupportEnum.Liveview);
            this.Properties.Register(new PropertyBatteryLevel(this, 4));
            this.Properties.Register(new Constant(this, CameraPropertyEnum.ModelxD, "5D-MkII"));
            this.Properties.Register(new PropertyOwner(this, false));
            this.Properties.Register(new PropertyArtist(this, false));
            this.Properties.Register(new PropertyCopyright(this, false));
            // The second argument is the negation of IsSupport(Liveview). BULB, code 4, comes
            // first, then MANUAL down to PROGRAM at 0, the same list as the 1D Mark III.
            this.Properties.Register(new PropertyAeMode(this, (!IsSupport(CameraIsSupportEnum.Liveview)), new List<KeyValuePair<uint, string>>
            {
                new KeyValuePair<uint, string>(4u, "BULB"),
                new KeyValuePair<uint, string>(3u, "MANUAL"),
                new KeyValuePair<uint, string>(2u, "AV"),
                new KeyValuePair<uint, string>(1u, "TV"),
                new KeyValuePair<uint, string>(0u, "PROGRAM")
            }));
            // These use the same custom-function IDs (1551, 513) and options as the 7D.
            this.Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.PropertyCFnEx7, 1551, new List<KeyValuePair<uint, string>>
            {
                new KeyValuePair<uint, string>(0u, "Off"),
                new KeyValuePair<uint, string>(1u, "On")
            }));
            // Adding Auto at 1 moves On to raw value 2, so this setting is not a plain Off/On
            // pair.
            this.Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.PropertyCFnEx8, 513, new List<KeyValuePair<uint, string>>
            {
                new KeyValuePair<uint, string>(0u, "Off"),
                new KeyValuePair<uint, string>(1u, "Auto"),
                new KeyValuePair<uint, string>(2u, "On")
            }));
        }

        public override Size LargeJpegSize()
        {
            // A 3:2 frame of 5616 × 3744 = 21,026,304 pixels, about 21 million.
            return new Size(5616, 3744);
        }
    }
}
