/*
 * Configures model number 234: after the base registration it adds a label constant, a writable
 * owner string, a battery-level property, a four-mode exposure list and two custom-function
 * mappings. It registers no support flags of its own. Two overrides report a DIGIC2 processor and
 * the large JPEG size.
 */
using System.Collections.Generic;
using System.Drawing;
using static ObbeDex.Camera.Canon210.EDSDKLib.EDSDK;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Misc;

namespace ObbeDex.Camera.Canon210.CameraModels
{
    public class CameraModel234_30D : CameraModel
    {
        #region Constructors

        public CameraModel234_30D(CameraController inCamera, EdsDeviceInfo inDeviceInfo)
            : base(inCamera, inDeviceInfo, 234)
        {
        }

        #endregion

        #region Camera Settings

        public override int PropertyDigicProcessor
        {
            get { return (int)DigicProcessor.DIGIC2; }
        }

        #endregion

        #region Properties

        protected override void RegisterPropertiesOptional()
        {
            base.RegisterPropertiesOptional();

            // Constant Properties
            Properties.Register(new Constant(this, CameraPropertyEnum.ModelxD, "30D"));

            // false is the isreadonly argument, so owner writes go through unless the property is
            // found unsupported on download.
            Properties.Register(new PropertyOwner(this, false));
            Properties.Register(new PropertyBatteryLevel(this, (int)BatteryLevel2.BatteryLevel2));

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

            // Unlike the other model classes, which use 1551 and 0x201, this one passes ids 12 and
            // 0x2, and its MirrorUpSetting list has no Auto entry.
            Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.MirrorLock, 12, new List<KeyValuePair<uint, string>>{
                new KeyValuePair<uint, string>(0x0, "Off"),
                new KeyValuePair<uint, string>(0x1, "On") }));
            Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.MirrorUpSetting, 0x2, new List<KeyValuePair<uint, string>>{
                new KeyValuePair<uint, string>(0x0, "Off"),
                new KeyValuePair<uint, string>(0x1, "On") }));
        }

        /// <summary>
        /// 3504 × 2336 keeps the 3:2 ratio (3504 / 2336 = 1.5) and is 8,185,344 in area.
        /// </summary>
        public override Size LargeJpegSize()
        {
            return new Size(3504, 2336);
        }

        #endregion
    }
}
