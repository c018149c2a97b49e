/*
 * Configures model number 190: after the base registration it adds support flags for manual
 * settings, live view and manual exposure. It then adds a battery-level property, a label
 * constant, a writable owner string, a four-mode exposure list and three custom-function mappings.
 * Two overrides report a DIGIC3 processor and the large JPEG size. Each property receives this
 * instance, which is how it reaches the controller's camera reference.
 */
using System.Collections.Generic;
using System.Drawing;
using static ObbeDex.Camera.Canon210.EDSDKLib.EDSDK;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Misc;

namespace ObbeDex.Camera.Canon210.CameraModels
{
    public class CameraModel190_40D : CameraModel
    {
        #region Constructors

        public CameraModel190_40D(CameraController inCamera, EdsDeviceInfo inDeviceInfo)
            : base(inCamera, inDeviceInfo, 190)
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

            // These flags must stay ahead of PropertyAeMode below, because its second argument is
            // computed from IsSupport(ExposureManual) at the moment of registration.
            RegisterIsSupport(CameraIsSupportEnum.ManualSettings); // ok
            RegisterIsSupport(CameraIsSupportEnum.Liveview); // ok
            RegisterIsSupport(CameraIsSupportEnum.ExposureManual); // ok

            // Constant Properties
            Properties.Register(new PropertyBatteryLevel(this, (int)BatteryLevel2.BatteryLevel3));
            Properties.Register(new Constant(this, CameraPropertyEnum.ModelxD, "40D"));
            Properties.Register(new PropertyOwner(this, false));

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
            // The ids 1551 and 0x201 are shared by every model class here except
            // CameraModel234_30D. Each list maps the raw uint the camera holds to a text label.
            Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.MirrorLock, 1551, new List<KeyValuePair<uint, string>>{
                new KeyValuePair<uint, string>(0x0, "Off"),
                new KeyValuePair<uint, string>(0x1, "On") }));
            Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.MirrorUpSetting, 0x201, new List<KeyValuePair<uint, string>>{
                new KeyValuePair<uint, string>(0x0, "Off"),
                new KeyValuePair<uint, string>(0x1, "Auto"),
                new KeyValuePair<uint, string>(0x2, "On") }));
            // VideoAFMode is registered only in this class among these model classes, with a
            // two-entry Off/On list.
            Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.VideoAFMode, 2064, 
                new List<KeyValuePair<uint, string>> {
                    new KeyValuePair<uint, string>(0x00, "Off"), 
                    new KeyValuePair<uint, string>(0x01, "On") }));
        }

        /// <summary>
        /// 3888 × 2592 is a 3:2 ratio (3888 / 2592 = 1.5) and 10,077,696 in area.
        /// </summary>
        public override Size LargeJpegSize()
        {
            return new Size(3888, 2592);
        }

        #endregion
    }
}
