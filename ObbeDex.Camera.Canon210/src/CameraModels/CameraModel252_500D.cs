using System.Collections.Generic;
using System.Drawing;
using static ObbeDex.Camera.Canon210.EDSDKLib.EDSDK;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Misc;

namespace ObbeDex.Camera.Canon210.CameraModels
{
    public class CameraModel252_500D : CameraModel
    {
        #region Constructors

        public CameraModel252_500D(CameraController inCamera, EdsDeviceInfo inDeviceInfo)
            : base(inCamera, inDeviceInfo, 252)
        {
        }

        #endregion

        #region Camera Settings

        public override int PropertyDigicProcessor
        {
            get { return (int)DigicProcessor.DIGIC4; }
        }

        /// <summary>
        /// Returns 1; CameraModel287_60D is the only other class here that overrides it, returning
        /// 2.
        /// </summary>
        public override int TypeOfRelease
        {
            get { return 1; }
        }

        #endregion

        #region Properties

        protected override void RegisterPropertiesOptional()
        {
            base.RegisterPropertiesOptional();

            RegisterIsSupport(CameraIsSupportEnum.ManualSettings); // ok
            RegisterIsSupport(CameraIsSupportEnum.Liveview); // ok

            // Constant Properties
            Properties.Register(new Constant(this, CameraPropertyEnum.ModelxD, "500D-T1i"));

            Properties.Register(new PropertyOwner(this, false));
            Properties.Register(new PropertyArtist(this, false));
            Properties.Register(new PropertyCopyright(this, false));
            Properties.Register(new PropertyBatteryLevel(this, (int)BatteryLevel2.BatteryLevel3));

            // Special Properties
            Properties.Register(new PropertyAeMode(
                this, !IsSupport(CameraIsSupportEnum.ExposureManual),
                new List<KeyValuePair<uint, string>>
                    {
                        new KeyValuePair<uint, string>((uint)AEMODE_Type.AEMODE_MANUAL, "MANUAL"),
                        new KeyValuePair<uint, string>((uint)AEMODE_Type.AEMODE_Av, "AV"),
                        new KeyValuePair<uint, string>((uint)AEMODE_Type.AEMODE_Tv, "TV"),
                        new KeyValuePair<uint, string>((uint)AEMODE_Type.AEMODE_Program, "PROGRAM")
                    }));
            // Only this class uses the PropertyCFnEx overload with an extra true argument before
            // the list. The ids 1551 and 0x201 and the labels match CameraModel190_40D.
            Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.MirrorLock, 1551, true, new List<KeyValuePair<uint, string>>{
                new KeyValuePair<uint, string>(0x0, "Off"),
                new KeyValuePair<uint, string>(0x1, "On") }));
            Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.MirrorUpSetting, 0x201, true, new List<KeyValuePair<uint, string>>{
                new KeyValuePair<uint, string>(0x0, "Off"),
                new KeyValuePair<uint, string>(0x1, "Auto"),
                new KeyValuePair<uint, string>(0x2, "On") }));
        }

        /// <summary>
        /// 4752 × 3168 is 3:2 (4752 / 3168 = 1.5) and 15,054,336 in area.
        /// </summary>
        public override Size LargeJpegSize()
        {
            return new Size(4752, 3168);
        }

        #endregion
    }
}
