using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210.CameraModels
{
	/// <summary>
	/// Camera Model RAPI
	/// <br/><br/>
	///
	/// The modelling for camera models is implemented in Classes CameraModel*N<br/>
	/// Canon (RAW API Compatibility) digital single-lens reflex camera with great variations in their properties and features.
	/// </summary>
	public class CameraModelRAPI : CameraModel
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CameraModelRAPI"/> class.
		/// </summary>
		/// <param name="inCamera">The camera instance for modelling.</param>
		/// <param name="inDeviceInfo">The camera device info.</param>
		public CameraModelRAPI(CameraController inCamera, EDSDK.EdsDeviceInfo inDeviceInfo)
			: base(inCamera, inDeviceInfo, "RAPI")
		{
		}
	}
}
