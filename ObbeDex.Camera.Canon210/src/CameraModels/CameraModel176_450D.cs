/*
 * Model code 176 is defined here as a subclass of the shared camera model. It reports a DIGIC 3
 * processor and a large JPEG size of 3888 x 2592 pixels. Its optional registration calls the base
 * registration first, then adds this model's support flags and its fixed-choice properties.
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
    public class CameraModel176_450D : CameraModel
    {
        /// <summary>
        /// Returns the DIGIC3 member cast to int, the same for every instance of this model.
        /// </summary>
        public override int PropertyDigicProcessor
        {
            get { return (int)DigicProcessor.DIGIC3; }
        }

        /// <summary>
        /// Passes 176 to the base constructor as the model code; the body adds nothing.
        /// </summary>
        public CameraModel176_450D(CameraController inCamera, EDSDKLib.EDSDK.EdsDeviceInfo inDeviceInfo)
            : base(inCamera, inDeviceInfo, 176)
        {
           
        }

        protected override void RegisterPropertiesOptional()
        {
            // Adjust According to model family
            base.RegisterPropertiesOptional();

            // These flags are registered before the AE mode property, but that property reads
            // IsSupport(PhaseAF) when it is registered, and this method never registers PhaseAF,
            // so its read-only state depends on the base registration.
            RegisterIsSupport(CameraIsSupportEnum.TimelapseShot);
            RegisterIsSupport(CameraIsSupportEnum.SpotMetering);

            // Fixed name; it becomes part of the ISO cache file name for this model.
            this.Properties.Register(new Constant(this, CameraPropertyEnum.CameraName, "450D-XSi"));
            this.Properties.Register(new PropertyOwner(this, false));
            this.Properties.Register(new PropertyBatteryLevel(this, 3));
            // AE mode is read-only when phase AF is not supported.
            this.Properties.Register(new PropertyAeMode(this, (!IsSupport(CameraIsSupportEnum.PhaseAF)), new List<KeyValuePair<uint, string>>
            {
                new KeyValuePair<uint, string>((uint)PropertyAeModeENUM.Manual, "MANUAL"),
                new KeyValuePair<uint, string>((uint)PropertyAeModeENUM.Aperture, "AV"),
                new KeyValuePair<uint, string>((uint)PropertyAeModeENUM.Tv, "TV"),
                new KeyValuePair<uint, string>((uint)PropertyAeModeENUM.Program, "PROGRAM"),
            }));
            // Mirror lockup is registered under the Diagnostic_1551 property name.
            this.Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.Diagnostic_1551, (int)CustomPropertyENUM.MIRROR_LOCKUP, new List<KeyValuePair<uint, string>>
            {
                new KeyValuePair<uint, string>(0x00000000, "Off"),
                new KeyValuePair<uint, string>(0x00000001, "On"),
            }));
            // Long exposure noise reduction is registered under the HighISONoiseReduction property
            // name.
            this.Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.HighISONoiseReduction, (int)CustomPropertyENUM.LONG_EXP_NOISE_REDUCTION, new List<KeyValuePair<uint, string>>
            {
                new KeyValuePair<uint, string>(0x00000000, "Off"),
                new KeyValuePair<uint, string>(0x00000001, "Auto"),
                new KeyValuePair<uint, string>(0x00000002, "On"),
            }));
        }
        public override Size LargeJpegSize()
        {
            // Width and height in pixels; 3888 / 2592 = 1.5, a 3:2 frame.
            return new Size(3888, 2592);
        }
    }
}
