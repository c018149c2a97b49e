using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210.CameraModels
{
	/// <summary>
	/// Camera Model 232
	/// <br/><br/>
	///
	/// The modelling for camera models is implemented in Classes CameraModel*N<br/>
	/// </summary>
	public class CameraModel232 : CameraModel
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CameraModel232"/> class.
		/// </summary>
		/// <param name="inCamera">The camera instance for modelling.</param>
		/// <param name="inDeviceInfo">The camera device info.</param>
		public CameraModel232(CameraController inCamera, EDSDK.EdsDeviceInfo inDeviceInfo)
			: base(inCamera, inDeviceInfo, 232)
		{
		}
	}

	/// <summary>
	/// Camera Model 188
	/// <br/><br/>
	///
	/// The modelling for camera models is implemented in Classes CameraModel*N<br/>
	/// ( unknown )
	/// </summary>
	public class CameraModel188 : CameraModel
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CameraModel188"/> class.
		/// </summary>
		/// <param name="inCamera">The camera instance for modelling.</param>
		/// <param name="inDeviceInfo">The camera device info.</param>
		public CameraModel188(CameraController inCamera, EDSDK.EdsDeviceInfo inDeviceInfo)
			: base(inCamera, inDeviceInfo, 188)
		{
		}
	}
}
