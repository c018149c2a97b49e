/*
 * Generic camera model 153 with no overrides; CameraInstance.Get also returns it for unrecognised
 * devices.
 */
using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210.CameraModels
{
  public class CameraModel153 : CameraModel
  {

    public CameraModel153(CameraController controller, EDSDK.EdsDeviceInfo deviceInfo)
      : base(controller, deviceInfo, 153)
    {
    }
  }
}
