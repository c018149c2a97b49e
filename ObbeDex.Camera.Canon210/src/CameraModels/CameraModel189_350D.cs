using System;
using System.Collections.Generic;

using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210.CameraModels
{
	/// <summary>
	/// Camera Model 350D
	/// <br/><br/>
	///
	/// The modelling for camera models is implemented in Classes CameraModel*N<br/>
	/// Canon (Model 350D | Enum 189, earlier digital rebel xt) digital single-lens reflex camera with a 8.0 megapixel CMOS Sensor (according CIPA DC-002-2005 the effective pixels is 8,26 with an totals pixels by sensor of 8,55)
	/// </summary>
	public class CameraModel189_350D : CameraModel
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
		/// Initializes a new instance of the <see cref="CameraModel189_350D"/> class.
		/// </summary>
		/// <param name="inCamera">The camera instance for modelling.</param>
		/// <param name="inDeviceInfo">The camera device info.</param>
		public CameraModel189_350D(CameraController inCamera, EDSDK.EdsDeviceInfo inDeviceInfo)
			: base(inCamera, inDeviceInfo, 189)
		{
		}

		protected override void RegisterPropertiesOptional()
		{
			base.RegisterPropertiesOptional();

			// The name constant is registered first; Register replaces any earlier property with
			// the same name, so the base class entries can be overridden here.
			Properties.Register(new Constant(this, CameraPropertyEnum.ModelxD, "350D-XT"));
			Properties.Register(new PropertyBatteryLevel(this, 2));

			// The readonly flag is the inverse of AE mode support, so the dial is shown but cannot
			// be set when unsupported. Only the four creative modes are offered.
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
			// The middle number selects the custom function on the camera, so it differs between
			// models for the same setting.
			Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.Prop_CFnAMode, 7,
								new List<KeyValuePair<UInt32, String>>(){
									new KeyValuePair<uint, string>(0x00000000, "Off"),
									new KeyValuePair<uint, string>(0x00000001, "On")
			}));
			Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.Prop_CFnHighIso, 2,
								new List<KeyValuePair<UInt32, String>>(){
									new KeyValuePair<uint, string>(0x00000000, "Off"),
									new KeyValuePair<uint, string>(0x00000001, "On")
			}));
			// Image quality codes accepted by this model, passed as raw camera values.
			Properties.Register(new PropertyImageQuality(this, new List<UInt32>() {
				0x00130000,
				0x00120000,
				0x01130000,
				0x01120000,
				0x02130000,
				0x02120000,
				0x00240000,
				0x00240013
			}));
		}
	}
}
