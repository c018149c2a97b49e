using System.Collections.Generic;
using System.Drawing;
using static ObbeDex.Camera.Canon210.EDSDKLib.EDSDK;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Misc;

namespace ObbeDex.Camera.Canon210.CameraModels
{
    public class CameraModel287_60D : CameraModel
    {
        #region Constructors

        /// <summary>
        /// The integer 287 handed to the base matches the number in the class name.
        /// </summary>
        public CameraModel287_60D(CameraController inCamera, EdsDeviceInfo inDeviceInfo)
            : base(inCamera, inDeviceInfo, 287)
        {
        }
        #endregion

        #region Camera Settings

        public override int PropertyDigicProcessor
        {
            get { return (int)DigicProcessor.DIGIC4; }
        }

        /// <summary>
        /// Returns 2, whereas CameraModel252_500D returns 1.
        /// </summary>
        public override int TypeOfRelease
        {
            get { return 2; }
        }

        /// <summary>
        /// 5184 × 3456 keeps 3:2 (5184 / 3456 = 1.5) and is 17,915,904 in area, the largest among
        /// the LargeJpegSize overrides here.
        /// </summary>
        public override Size LargeJpegSize()
        {
            return new Size(5184, 3456);
        }

        #endregion

        #region Properties

        protected override void RegisterPropertiesOptional()
        {
            base.RegisterPropertiesOptional();

            RegisterIsSupport(CameraIsSupportEnum.ManualSettings); // ok
            RegisterIsSupport(CameraIsSupportEnum.Liveview); // ok

            // Constant Properties
            Properties.Register(new Constant(this, CameraPropertyEnum.ModelxD, "60D"));
            
            Properties.Register(new PropertyOwner(this, false));
            Properties.Register(new PropertyArtist(this, false));
            Properties.Register(new PropertyCopyright(this, false));
            Properties.Register(new PropertyBatteryLevel(this, (int)BatteryLevel2.BatteryLevel4));
            // The string "500" is stored as given, like the "1000" in CameraModel254_1000D.
            Properties.Register(new Constant(this, CameraPropertyEnum.LargestSize, "500"));

            // Special Properties
            Properties.Register(new PropertyAeMode(
                this, !IsSupport(CameraIsSupportEnum.ExposureManual),
                new List<KeyValuePair<uint, string>>
                    {
                        new KeyValuePair<uint, string>((uint)AEMODE_Type.AEMODE_BULB, "BULB"),
                        new KeyValuePair<uint, string>((uint)AEMODE_Type.AEMODE_MANUAL, "MANUAL"),
                        new KeyValuePair<uint, string>((uint)AEMODE_Type.AEMODE_Av, "AV"),
                        new KeyValuePair<uint, string>((uint)AEMODE_Type.AEMODE_Tv, "TV"),
                        new KeyValuePair<uint, string>((uint)AEMODE_Type.AEMODE_Program, "PROGRAM")
                    }));
            
            // BULB heads the exposure list above, as in CameraModel213_5D. The mirror mappings
            // reuse ids 1551 and 0x201 with the usual labels.
            Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.MirrorLock, 1551, new List<KeyValuePair<uint, string>>{
                new KeyValuePair<uint, string>(0x0, "Off"),
                new KeyValuePair<uint, string>(0x1, "On") }));
            Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.MirrorUpSetting, 0x201, new List<KeyValuePair<uint, string>>{
                new KeyValuePair<uint, string>(0x0, "Off"),
                new KeyValuePair<uint, string>(0x1, "Auto"),
                new KeyValuePair<uint, string>(0x2, "On") }));
        }
        #endregion
    }
}
