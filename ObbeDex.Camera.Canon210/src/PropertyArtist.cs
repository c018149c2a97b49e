/*
 * Holds the artist text stored in the camera, read on Download and written back by the Value
 * setter.
 */
using System;
using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210
{
  public class PropertyArtist : PropertyBaseString
  {
    private const uint PropID = EDSDK.PropID_Artist;
    private const CameraPropertyEnum Prop = CameraPropertyEnum.Artist;
    private string _value;

    public PropertyArtist(CameraModel cameramodel, bool isreadonly)
      : base(cameramodel, Prop, isreadonly)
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
          // Reading while unsupported overwrites the stored value with the not-supported message,
          // so that text stays in _value.
          _value = SystemText.Message_NotSupported;
        }
        return _value;
      }
      set
      {
        if (IsReadonly())
          return;
        if (!IsSupported())
          return;
        // Unchanged text is not uploaded again.
        if (value.Equals(Value))
          return;
        UploadPropertyValueToCamera(PropID, 0, value);
        _value = value;
      }
    }
  }
}
