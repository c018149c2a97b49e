/*
 * Supplies the setup for model number 213: after the base registration it adds two support flags,
 * a label constant and an exposure-mode list that includes BULB. It also adds the two mirror
 * custom-function mappings and a fixed list of thirteen image-quality codes, passed to
 * PropertyImageQuality in the order given. The processor override reports DIGIC2.
 */
using System.Collections.Generic;
using static ObbeDex.Camera.Canon210.EDSDKLib.EDSDK;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Misc;

namespace ObbeDex.Camera.Canon210.CameraModels
{
    public class CameraModel213_5D : CameraModel
    {
        #region Constructors

        public CameraModel213_5D(CameraController inCamera, EdsDeviceInfo inDeviceInfo)
            : base(inCamera, inDeviceInfo, 213)
        {
        }

        #endregion

        #region Camera Settings

        public override int PropertyDigicProcessor
        {
            // Returns the DIGIC2 member as an int, the same value CameraModel234_30D returns.
            get { return (int)DigicProcessor.DIGIC2; }
        }

        #endregion

        #region Properties

        protected override void RegisterPropertiesOptional()
        {
            base.RegisterPropertiesOptional();

            RegisterIsSupport(CameraIsSupportEnum.ManualSettings); // ok
            // This class registers LiveView_Silent where the sibling classes register Liveview. It
            // registers no ExposureManual flag in this method, so the argument given to
            // PropertyAeMode below comes from support state not set here.
            RegisterIsSupport(CameraIsSupportEnum.LiveView_Silent); // ok

            // Constant Properties
            Properties.Register(new Constant(this, CameraPropertyEnum.ModelxD, "5D"));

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

            // Same ids, 1551 and 0x201, and the same Off/On and Off/Auto/On lists as
            // CameraModel190_40D.
            Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.MirrorLock, 1551, new List<KeyValuePair<uint, string>>{
                new KeyValuePair<uint, string>(0x0, "Off"),
                new KeyValuePair<uint, string>(0x1, "On") }));
            Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.MirrorUpSetting, 0x201, new List<KeyValuePair<uint, string>>{
                new KeyValuePair<uint, string>(0x0, "Off"),
                new KeyValuePair<uint, string>(0x1, "Auto"),
                new KeyValuePair<uint, string>(0x2, "On") }));

            // Fake Properties
            Properties.Register(new PropertyImageQuality(
                this, new List<uint>
                {
					0x130000,
					0x120000,
					0x1130000,
					0x1120000,
					0x2130000,
					0x2120000,
					0x0240000,
					0x0240013,
					0x0240012,
					0x0240113,
					0x0240112,
					0x0240213,
					0x0240212
                }));
        }

        #endregion
    }
}
