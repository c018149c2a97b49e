/*
 * Describes the 300D model to the shared camera code. It reports a DIGIC processor value of 0 and
 * passes a fixed model code to the base constructor. When optional properties are registered, the
 * base registrations run first, then a constant model number "300D" and an image-quality property
 * limited to a fixed list of seven codes are added.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Basics.Serializing;
using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common;
using ObbeDex.Common.Cable;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.UserInterface;

namespace ObbeDex.Camera.Canon210.CameraModels
{
	/// <summary>
	/// CameraModel 170_300D
	/// </summary>
	public class CameraModel170_300D : CameraModel
	{
		/// <summary>
		/// Property DIGIC Processor
		/// </summary>
		public override int PropertyDigicProcessor
		{
			get
			{
				return 0;
			}
		}

		// Constructor
		public CameraModel170_300D(CameraController inCamera, EDSDK.EdsDeviceInfo inDeviceInfo)
			: base(inCamera, inDeviceInfo, 0x000000AA)
		{
		}

		/// <summary>
		/// The base call comes first so the shared camera registrations exist before the two
		/// model-specific ones below are added.
		/// </summary>
		protected override void RegisterPropertiesOptional()
		{
			// CAMERA
			base.RegisterPropertiesOptional();

			// INFO
			this.Properties.Register(new Constant(this, CameraPropertyEnum.ModelNumber, "300D"));

			// QUALITY
			this.Properties.Register(new PropertyImageQuality(this, new List<uint> { 0x00130000, 0x00120000, 0x01130000, 0x01120000, 0x02130000, 0x02120000, 0x00240000 }));
		}
	}
}
