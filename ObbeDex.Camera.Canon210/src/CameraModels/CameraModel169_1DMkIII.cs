using System;
using System.Collections.Generic;
using System.Drawing;

using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210.CameraModels
{
	/// <summary>
	/// Camera Model 1D Mark III
	/// <br/><br/>
	///
	/// The modelling for camera models is implemented in Classes CameraModel*N<br/>
	/// Canon (Model 1D Mark III | Enum 169) digital single-lens reflex camera with a 10,1 megapixel CMOS Sensor (according CIPA DC-002-2005 the effective pixels is 10,10 with an totals pixels by sensor of 10,48)
	/// </summary>
	public class CameraModel169_1DMkIII : CameraModel
	{
		/// <summary>
		/// Gets the digest digic processor number.
		/// </summary>
		/// <value>
		/// The digest digic processor number.
		/// </value>
		public override int PropertyDigicProcessor
		{
			// This model reports DIGIC generation 3.
			get { return 3; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CameraModel169_1DMkIII"/> class.
		/// </summary>
		/// <param name="inCamera">The camera instance for modelling.</param>
		/// <param name="inDeviceInfo">The camera device info.</param>
		public CameraModel169_1DMkIII(CameraController inCamera, EDSDK.EdsDeviceInfo inDeviceInfo)
			: base(inCamera, inDeviceInfo, 169)
		{
		}

		protected override void RegisterPropertiesOptional()
		{
			base.RegisterPropertiesOptional();

			// The support flags are registered before the AE mode below reads one of them, so the
			// readonly decision sees them.
			RegisterIsSupport(CameraIsSupportEnum.PictureStyleTunings_IsSupported);
			RegisterIsSupport(CameraIsSupportEnum.PictureStyleTunings_IsSupported_Contrast);
			RegisterIsSupport(CameraIsSupportEnum.CanSetAeMode);

			Properties.Register(new Constant(this, CameraPropertyEnum.ModelxD, "1D-MkIII"));
			Properties.Register(new PropertyOwner(this, false));
			Properties.Register(new PropertyBatteryLevel(this, 4));

			// BULB can also be chosen here besides the four creative modes.
			Properties.Register(new PropertyAeMode(
				this,
				!IsSupport(CameraIsSupportEnum.CanSetAeMode), 
								new List<KeyValuePair<UInt32, String>>(){
									new KeyValuePair<uint, string>(4, "BULB"),
									new KeyValuePair<uint, string>(3, "MANUAL"),
									new KeyValuePair<uint, string>(2, "AV"),
									new KeyValuePair<uint, string>(1, "TV"),
									new KeyValuePair<uint, string>(0, "PROGRAM")
				}
			));

			// This model uses larger custom function numbers than the 350D and 400D, and offers a
			// third value for this function.
			Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.Prop_CFnAMode, 1551,
								new List<KeyValuePair<UInt32, String>>(){
									new KeyValuePair<uint, string>(0x00000000, "Off"),
									new KeyValuePair<uint, string>(0x00000001, "On"),
									new KeyValuePair<uint, string>(0x00000002, "On: Down with SET (button)")
			}));
			// High ISO has an Auto setting between Off and On on this model.
			Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.Prop_CFnHighIso, 513,
								new List<KeyValuePair<UInt32, String>>(){
									new KeyValuePair<uint, string>(0x00000000, "Off"),
									new KeyValuePair<uint, string>(0x00000001, "Auto"),
									new KeyValuePair<uint, string>(0x00000002, "On")
			}));
			// Long exposure noise setting, only registered for this model among the files shown.
			Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.Prop_CFnLongExp, 2064,
								new List<KeyValuePair<UInt32, String>>(){
									new KeyValuePair<uint, string>(0x00000000, "Off"),
									new KeyValuePair<uint, string>(0x00000001, "On")
			}));
		}

		/// <summary>
		/// Same 3888 by 2592 large JPEG size as the 400D.
		/// </summary>
		public override Size LargeJpegSize()
		{
			return new Size(3888, 2592);
		}
	}
}
