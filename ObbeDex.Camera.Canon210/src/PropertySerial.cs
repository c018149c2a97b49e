/*
 * Reads the camera's serial number under property ID 0x15. The value is read-only, and when the
 * read fails Value returns the not-supported message instead.
 */
using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210
{
  public class PropertySerial : PropertyBaseString
  {
    private const uint PropID = 0x00000015;
    private const CameraPropertyEnum Prop = CameraPropertyEnum.SerialNumber;
    private string _value;

    public PropertySerial(CameraModel cameramodel)
      : base(cameramodel, Prop, true)
    {
    }

    public override void Download()
    {
      err = DownloadPropertyValueFromCamera(PropID, 0, out _value);
      isSupported = err == EDSDK.EDS_ERR_OK;
    }

    public override string Value
    {
      get
      {
        if (!IsSupported())
        {
          _value = SystemText.Message_NotSupported;
        }
        return _value;
      }
      set { }
    }
  }
}
