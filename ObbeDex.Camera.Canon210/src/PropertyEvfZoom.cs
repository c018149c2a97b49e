/*
 * Exposes the live-view zoom as a label mapped from the raw camera value. The same _values list
 * serves for label lookup and for the allowed keys.
 */
using System.Collections.Generic;
using ObbeDex.Basics.Diagnostics;
using System.Threading;
using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using System.Linq;

namespace ObbeDex.Camera.Canon210
{
  public class PropertyEvfZoom : PropertyBaseUint
  {
    private const uint PropID = EDSDK.PropID_Evf_Zoom;
    private const CameraPropertyEnum Prop = CameraPropertyEnum.LiveviewZoom;
    private uint _value;
    private readonly List<KeyValuePair<uint, string>> _values;
    private List<KeyValuePair<uint, string>> _cache;

    public PropertyEvfZoom(CameraModel cameramodel)
      : base(cameramodel, Prop, false)
    {
      _values = new List<KeyValuePair<uint, string>>
      {
        new KeyValuePair<uint, string>(EDSDK.EvfZoom_Fit, SystemText.Value_LvZoomFit),
        new KeyValuePair<uint, string>(EDSDK.EvfZoom_x5, SystemText.Value_LvZoom5x)
      };
      _cache = new List<KeyValuePair<uint, string>>();
    }

    public override void Download()
    {
      err = DownloadPropertyValueFromCamera(PropID, 0, out _value);
      CurrentValuePairs();
    }

    public override string Value
    {
      get { return CollectionHelper.GetValue(valuemapping, _value); }
      set
      {
        if (IsReadonly())
          return;
        if (!IsSupported())
          return;
        var key = CollectionHelper.GetKey(valuemapping, value);
        var doingNothing = false;
        doingNothing |= key == uint.MaxValue;
        doingNothing |= value.Length == 0;
        // There is no check for an unchanged value, so setting the current zoom uploads it again.
        doingNothing |= !CurrentValuePairs().Any(kvp => kvp.Key.Equals(key));
        if (doingNothing)
        {
          if (value != Value)
          {
            Logger.LogUI(SystemText.Format_UnableToSetPropertyValue.SafeFormat(Name));
          }
          return;
        }

        UploadPropertyValueToCamera(PropID, 0, key);
        // Blocks the calling thread for half a second after the upload and before _value changes,
        // so Value still returns the old label during that wait.
        Thread.Sleep(500);
        CurrentValuePairs();
        _value = key;
      }
    }

    private List<KeyValuePair<uint, string>> valuemapping
    {
      get { return _values; }
    }

    protected override List<KeyValuePair<uint, string>> CurrentValuePairs()
    {
      return _values;
    }
  }
}
