using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210.CameraModels
{
	/// <summary>
	/// Camera Model 167
	/// <br/><br/>
	///
	/// The modelling for camera models is implemented in Classes CameraModel*N<br/>
	/// ( unknown )
	/// </summary>
	public class CameraModel167 : CameraModel
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CameraModel167"/> class.
		/// </summary>
		/// <param name="inCamera">The camera instance for modelling.</param>
		/// <param name="inDeviceInfo">The camera device info.</param>
		public CameraModel167(CameraController inCamera, EDSDK.EdsDeviceInfo inDeviceInfo)
			: base(inCamera, inDeviceInfo, 167)
		{
		}
	}
}
