/*
 * Reads and writes one custom-function setting, always under property ID 9, with Param choosing
 * the function. The raw value is shown through the label list that CurrentValuePairs returns.
 */
using System.Collections.Generic;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using System.Linq;

namespace ObbeDex.Camera.Canon210
{
  public class PropertyCFnEx : PropertyBaseUint
  {
    private const uint PropID = 9;
    public int Param { get; private set; }
    private uint _value;
    private List<KeyValuePair<uint, string>> _values;

    public PropertyCFnEx(CameraModel cameramodel, CameraPropertyEnum name, int param, List<KeyValuePair<uint, string>> values)
      : this(cameramodel, name, param, false, values)
    {
    }

    public PropertyCFnEx(CameraModel cameramodel, CameraPropertyEnum name, int param, bool isreadonly, List<KeyValuePair<uint, string>> values)
      : base(cameramodel, name, isreadonly)
    {
      Param = param;
      _values = values;
      isCustom = true;
    }

		public override void Download()
		{
		  err = DownloadPropertyValueFromCamera(PropID, Param, out _value);

      // After a successful read, a Startup text that still shows the not-supported message is
      // replaced with the current label. CFn29 is excluded from this.
      if (err == EDSDK.EDS_ERR_OK && Startup.Equals(SystemText.Message_NotSupported) && Name != CameraPropertyEnum.CFn29)
				Startup = Value;

		  isSupported = err == EDSDK.EDS_ERR_OK;
		}

    public override string Value
    {
      get
      {
        return CollectionHelper.GetValue(CurrentValuePairs(), _value);
      }
      set
      {
        if (IsReadonly())
          return;
        if (!IsSupported())
          return;
        var key = CollectionHelper.GetKey(CurrentValuePairs(), value);
        var doingNothing = false;
        doingNothing |= key == uint.MaxValue;
        doingNothing |= value == Value;
        // Besides the key lookup, the requested label must match a list label ignoring case. An
        // unchanged value is skipped without a log entry.
        doingNothing |= !CurrentValuePairs().Any(kvp => kvp.Value.Equals(value, System.StringComparison.InvariantCultureIgnoreCase));
        if (doingNothing)
        {
          if (value != Value)
          {
            Logger.LogUI(SystemText.Format_UnableToSetPropertyValue.SafeFormat(Name));
          }
          return;
        }
        UploadPropertyValueToCamera(PropID, Param, key);

        _value = key;
      }
    }

    protected override List<KeyValuePair<uint, string>> CurrentValuePairs()
    {
      return _values;
    }
  }
}
