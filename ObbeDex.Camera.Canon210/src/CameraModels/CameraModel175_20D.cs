/*
 * Describes camera model 175 for the shared CameraModel machinery: the constructor hands that
 * number to the base class, PropertyDigicProcessor reports 2, and RegisterPropertiesOptional
 * extends the base registration with settings for this body. The extra properties are a fixed
 * model name constant "20D", battery level, an AE mode list of four modes, two custom-function
 * switches and a table of accepted image quality codes.
 */
using System.Collections.Generic;

using static ObbeDex.Camera.Canon210.EDSDKLib.EDSDK;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Helpers;

namespace ObbeDex.Camera.Canon210.CameraModels
{
    public class CameraModel175_20D : CameraModel
    {
        public override int PropertyDigicProcessor
        {
            get
            {
                return 2;
            }
        }

        public CameraModel175_20D(CameraController inCamera, EdsDeviceInfo inDeviceInfo) : base(inCamera, inDeviceInfo, 175)
        {
        }

        protected override void RegisterPropertiesOptional()
        {
            // Runs the shared registration first, so the properties below are added after the base
            // set.
            base.RegisterPropertiesOptional();
            this.Properties.Register(new Constant(this, CameraPropertyEnum.ModelxD, "20D"));
            this.Properties.Register(new PropertyBatteryLevel(this, 2));
            // The second argument is true when IsSupport reports no live view. It is evaluated
            // once, here at registration.
            this.Properties.Register(new PropertyAeMode(this, (!IsSupport(CameraIsSupportEnum.Liveview)), new List<KeyValuePair<uint, string>>
            {
                new KeyValuePair<uint, string>(3u, "MANUAL"),
                new KeyValuePair<uint, string>(2u, "AV"),
                new KeyValuePair<uint, string>(1u, "TV"),
                new KeyValuePair<uint, string>(0u, "PROGRAM")
            }));
            this.Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.PropertyCFnEx7, 12, new List<KeyValuePair<uint, string>>
            {
                new KeyValuePair<uint, string>(0u, "Off"),
                new KeyValuePair<uint, string>(1u, "On")
            }));
            this.Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.PropertyCFnEx8, 2, new List<KeyValuePair<uint, string>>
            {
                new KeyValuePair<uint, string>(0u, "Off"),
                new KeyValuePair<uint, string>(1u, "On")
            }));
            // Raw quality codes are passed as they stand, in this order.
            this.Properties.Register(new PropertyImageQuality(this, new List<uint>
            {
                1245184u,
                1179648u,
                18022400u,
                17956864u,
                34799616u,
                34734080u,
                2359296u,
                2359315u,
                2359314u,
                2359571u,
                2359570u,
                2359827u,
                2359826u
            }));
        }
    }
}
