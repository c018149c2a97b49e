/*
 * Describes one camera model whose sensor output, release style and processor are fixed values,
 * and registers the settings that model exposes on top of the base set. The base class drives
 * construction with the model number 270 and calls RegisterPropertiesOptional, which here adds
 * feature flags, a constant display name and several property objects. Some custom-function
 * properties are wired to generic property names, with their own value-to-text tables. The
 * exposure-mode property's flag is decided from feature support already registered at that point,
 * so registration order matters.
 */
using System.Collections.Generic;
using System.Drawing;
using ObbeDex.Basics;
using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Misc;
using ObbeDex.Common.Extensions;

namespace ObbeDex.Camera.Canon210.CameraModels
{
    public class CameraModel270_550D : CameraModel
    {
        public override int PropertyDigicProcessor
        {
            get { return (int)DigicProcessor.DIGIC4; }
        }

        public override int TypeOfRelease
        {
            get { return (int)ReleaseCommandParameterEnum.Both; }
        }

        /// <summary>
        /// The fixed number 270 is handed to the base constructor alongside the device info; this
        /// class does no other setup.
        /// </summary>
        public CameraModel270_550D(CameraController inCamera, EDSDKLib.EDSDK.EdsDeviceInfo inDeviceInfo)
            : base(inCamera, inDeviceInfo, 270)
        {

        }
        /// <summary>
        /// A constant 5184 × 3456 pixel frame, not read from the device.
        /// </summary>
        public override Size LargeJpegSize()
        {
            return new Size(5184, 3456);
        }

        protected override void RegisterPropertiesOptional()
        {
            // Adjust According to model family
            base.RegisterPropertiesOptional();

            RegisterIsSupport(CameraIsSupportEnum.TimelapseShot);
            RegisterIsSupport(CameraIsSupportEnum.SpotMetering);

            // The display name is a fixed string; other code can read it back, for example to
            // build per-model cache file names.
            this.Properties.Register(new Constant(this, CameraPropertyEnum.CameraName, "550D-T2i"));
            this.Properties.Register(new PropertyOwner(this, false));
            this.Properties.Register(new PropertyArtist(this, false));
            this.Properties.Register(new PropertyCopyright(this, false));
            this.Properties.Register(new PropertyBatteryLevel(this, 3));
            // The boolean is computed from PhaseAF support at this moment, so it only sees support
            // flags registered before this line, including those from the base call. The list
            // limits the offered modes to four, each code paired with its label.
            this.Properties.Register(new PropertyAeMode(this, (!IsSupport(CameraIsSupportEnum.PhaseAF)), new List<KeyValuePair<uint, string>>
            {
                new KeyValuePair<uint, string>((uint)PropertyAeModeENUM.Manual, "MANUAL"),
                new KeyValuePair<uint, string>((uint)PropertyAeModeENUM.Aperture, "AV"),
                new KeyValuePair<uint, string>((uint)PropertyAeModeENUM.Tv, "TV"),
                new KeyValuePair<uint, string>((uint)PropertyAeModeENUM.Program, "PROGRAM"),
            }));
            // The MIRROR_LOCKUP custom function (0x060F) is exposed under the Diagnostic_1551
            // property name, with raw values 0 and 1 shown as Off and On.
            this.Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.Diagnostic_1551, (int)CustomPropertyENUM.MIRROR_LOCKUP, new List<KeyValuePair<uint, string>>
            {
                new KeyValuePair<uint, string>(0x00000000, "Off"),
                new KeyValuePair<uint, string>(0x00000001, "On"),
            }));
            // The LONG_EXP_NOISE_REDUCTION custom function (0x0201) is reached through the
            // HighISONoiseReduction property name and has three states: 0 Off, 1 Auto, 2 On.
            this.Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.HighISONoiseReduction, (int)CustomPropertyENUM.LONG_EXP_NOISE_REDUCTION, new List<KeyValuePair<uint, string>>
            {
                new KeyValuePair<uint, string>(0x00000000, "Off"),
                new KeyValuePair<uint, string>(0x00000001, "Auto"),
                new KeyValuePair<uint, string>(0x00000002, "On"),
            }));
            // The LCD_DISPLAY_WHEN_POWER_ON custom function (0x0811) is exposed as DisplayOff,
            // where 1 keeps whatever display state was used previously.
            this.Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.DisplayOff, (int)CustomPropertyENUM.LCD_DISPLAY_WHEN_POWER_ON, new List<KeyValuePair<uint, string>>
            {
                new KeyValuePair<uint, string>(0x00000000, "Display On"),
                new KeyValuePair<uint, string>(0x00000001, "Previous display status"),
            }));
        }
    }
}
