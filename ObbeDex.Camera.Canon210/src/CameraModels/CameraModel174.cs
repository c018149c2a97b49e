/*
 * Camera model 174 with only the shared CameraModel behaviour and no overrides.
 */
using ObbeDex.Camera.Canon210.EDSDKLib;

namespace ObbeDex.Camera.Canon210.CameraModels
{
  public class CameraModel174 : CameraModel
  {
    public CameraModel174(CameraController inCamera, EDSDK.EdsDeviceInfo inDeviceInfo)
      : base(inCamera, inDeviceInfo, 174)
    {

    }

  }
}
