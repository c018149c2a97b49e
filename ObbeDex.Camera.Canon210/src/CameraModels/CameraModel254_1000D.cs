using System.Collections.Generic;
using System.Drawing;
using static ObbeDex.Camera.Canon210.EDSDKLib.EDSDK;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Misc;

namespace ObbeDex.Camera.Canon210.CameraModels
{
    public class CameraModel254_1000D : CameraModel
    {
        #region Constructors

        public CameraModel254_1000D(CameraController inCamera, EdsDeviceInfo inDeviceInfo)
            : base(inCamera, inDeviceInfo, 254)
        {
        }

        #endregion

        #region Camera Settings

        public override int PropertyDigicProcessor
        {
            get { return (int)DigicProcessor.DIGIC3; }
        }

        #endregion

        #region Properties

        protected override void RegisterPropertiesOptional()
        {
            base.RegisterPropertiesOptional();

            RegisterIsSupport(CameraIsSupportEnum.ManualSettings); // ok
            // ExposureManual is not among these flags, unlike CameraModel190_40D, so the argument
            // passed to PropertyAeMode comes from support state not set in this method.
            RegisterIsSupport(CameraIsSupportEnum.Liveview); // ok

            // Constant Values
            Properties.Register(new Constant(this, CameraPropertyEnum.ModelxD, "1000D-XS"));

            Properties.Register(new PropertyOwner(this, false));
            Properties.Register(new PropertyArtist(this, false));
            Properties.Register(new PropertyCopyright(this, false));

            // LargestSize is stored as the fixed string "1000", not read from the camera;
            // CameraModel287_60D registers "500" under the same key.
            Properties.Register(new Constant(this, CameraPropertyEnum.LargestSize, "1000"));
            Properties.Register(new PropertyBatteryLevel(this, (int)BatteryLevel2.BatteryLevel3));

            // This list has no BULB entry; the four modes keep the order MANUAL, AV, TV, PROGRAM.
            Properties.Register(new PropertyAeMode(
                this, !IsSupport(CameraIsSupportEnum.ExposureManual),
                new List<KeyValuePair<uint, string>>
                    {
                        new KeyValuePair<uint, string>((uint)AEMODE_Type.AEMODE_MANUAL, "MANUAL"),
                        new KeyValuePair<uint, string>((uint)AEMODE_Type.AEMODE_Av, "AV"),
                        new KeyValuePair<uint, string>((uint)AEMODE_Type.AEMODE_Tv, "TV"),
                        new KeyValuePair<uint, string>((uint)AEMODE_Type.AEMODE_Program, "PROGRAM")
                    }));

            Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.MirrorLock, 1551, new List<KeyValuePair<uint, string>>{
                new KeyValuePair<uint, string>(0x0, "Off"),
                new KeyValuePair<uint, string>(0x1, "On") }));
            Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.MirrorUpSetting, 0x201, new List<KeyValuePair<uint, string>>{
                new KeyValuePair<uint, string>(0x0, "Off"),
                new KeyValuePair<uint, string>(0x1, "Auto"),
                new KeyValuePair<uint, string>(0x2, "On") }));
        }

        /// <summary>
        /// Same 3888 × 2592 as CameraModel190_40D: a 3:2 ratio and 10,077,696 in area.
        /// </summary>
        public override Size LargeJpegSize()
        {
            return new Size(3888, 2592);
        }

        #endregion
    }
}
