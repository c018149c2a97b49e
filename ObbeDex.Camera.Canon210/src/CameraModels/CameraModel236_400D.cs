using System;
using System.Collections.Generic;
using System.Drawing;

using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210.CameraModels
{
    /// <summary>
    /// Camera Model 400D
    /// <br/><br/>
    ///
    /// The modelling for camera models is implemented in Classes CameraModel*N<br/>
    /// Canon (Model 400D | Enum 236, digital rebel xti) digital single-lens reflex camera
    /// </summary>
    public class CameraModel236_400D : CameraModel
    {
        /// <summary>
        /// Gets the digest digic processor number.
        /// </summary>
        /// <value>
        /// The digest digic processor number.
        /// </value>
        public override int PropertyDigicProcessor
        {
            // This model reports DIGIC generation 2.
            get { return 2; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraModel236_400D"/> class.
        /// </summary>
        /// <param name="inCamera">The camera instance for modelling.</param>
        /// <param name="inDeviceInfo">The camera device info.</param>
        public CameraModel236_400D(CameraController inCamera, EDSDK.EdsDeviceInfo inDeviceInfo)
            : base(inCamera, inDeviceInfo, 236)
        {
        }

        protected override void RegisterPropertiesOptional()
        {
            // The base registrations run first so that the entries below replace them by name.
            base.RegisterPropertiesOptional();

            Properties.Register(new Constant(this, CameraPropertyEnum.ModelxD, "400D-XTi"));
            // The owner property is registered with false as its flag.
            Properties.Register(new PropertyOwner(this, false));
            // The battery property is built with 2 as its level argument, as on the 350D.
            Properties.Register(new PropertyBatteryLevel(this, 2));

            // Readonly when AE mode is unsupported; only PROGRAM, TV, AV and MANUAL can be chosen.
            Properties.Register(new PropertyAeMode(
                this,
                !IsSupport(CameraIsSupportEnum.CanSetAeMode),
                                new List<KeyValuePair<UInt32, String>>(){
                                    new KeyValuePair<uint, string>(3, "MANUAL"),
                                    new KeyValuePair<uint, string>(2, "AV"),
                                    new KeyValuePair<uint, string>(1, "TV"),
                                    new KeyValuePair<uint, string>(0, "PROGRAM")
                }
            ));
            // The custom function numbers 7 and 2 match those of the 350D.
            Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.Prop_CFnAMode, 7,
                                new List<KeyValuePair<UInt32, String>>(){
                                    new KeyValuePair<uint, string>(0x00000000, "Off"),
                                    new KeyValuePair<uint, string>(0x00000001, "On")
            }));
            // Only Off and On are offered for high ISO on this model.
            Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.Prop_CFnHighIso, 2,
                                new List<KeyValuePair<UInt32, String>>(){
                                    new KeyValuePair<uint, string>(0x00000000, "Off"),
                                    new KeyValuePair<uint, string>(0x00000001, "On")
            }));
        }

        /// <summary>
        /// Large JPEG is 3888 by 2592 pixels, a 3:2 frame of about 10.1 million pixels.
        /// </summary>
        public override Size LargeJpegSize()
        {
            return new Size(3888, 2592);
        }
    }
}
