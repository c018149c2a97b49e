/*
 * Turns the camera's raw battery reading into a text grade and a matching icon. Value and Image
 * both pick thresholds by _segment: a four-step ladder, a three-step ladder or a default two-step
 * ladder. 0xffffffff is treated as AC power. Writes are ignored.
 */
using System;
using System.Drawing;
using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210
{
  public class PropertyBatteryLevel : PropertyBaseUint
  {
    private const uint PropID = EDSDK.PropID_BatteryLevel;
    private const CameraPropertyEnum Prop = CameraPropertyEnum.BatteryLevel;
    private uint _value;
    private int _segment;

    public PropertyBatteryLevel(CameraModel cameramodel, int segment)
      : base(cameramodel, Prop, true)
    {
      _segment = segment;
    }

    public override void Download()
    {
      err = DownloadPropertyValueFromCamera(PropID, 0, out _value);
    }

    public override string Value
    {
      get
      {
        if (_value == 0xffffffff)
          return "AC";
        // Example: a reading of 60 is GOOD on the four-step and three-step ladders but LOW on the
        // default one. Readings under the lowest threshold, such as 5 on the four-step ladder,
        // fall through to EMPTY.
        switch (_segment)
        {
          case 4:
            if (_value >= 70)
              return "FULL";
            if (_value >= 50)
              return "GOOD";
            if (_value >= 20)
              return "FAIR";
            if (_value >= 10)
              return "LOW";
            break;
          case 3:
            if (_value >= 80)
              return "FULL";
            if (_value >= 50)
              return "GOOD";
            if (_value >= 30)
              return "LOW";
            break;
          default:
            if (_value >= 80)
              return "FULL";
            if (_value >= 30)
              return "LOW";
            break;
        }
        return "EMPTY";
      }
      set { }
    }

    public override Bitmap Image
    {
      get
      {
        // AC is detected through Value, so the icon and the text always agree on mains power. The
        // thresholds below repeat those of Value for each segment count.
        if (Value.Equals("AC", StringComparison.InvariantCultureIgnoreCase))
          return SystemImages.BatteryAC;

        switch (_segment)
        {
          case 4:
            if (_value >= 70)
              return SystemImages.BatteryS4B4;
            if (_value >= 50)
              return SystemImages.BatteryS4B3;
            if (_value >= 20)
              return SystemImages.BatteryS4B2;
            if (_value >= 10)
              return SystemImages.BatteryS4B1;
            return SystemImages.BatteryS4B0;
          case 3:
            if (_value >= 80)
              return SystemImages.BatteryS3B3;
            if (_value >= 50)
              return SystemImages.BatteryS3B2;
            if (_value >= 30)
              return SystemImages.BatteryS3B1;
            return SystemImages.BatteryS3B0;
          default:
            if (_value >= 80)
              return SystemImages.BatteryS2B2;
            if (_value >= 30)
              return SystemImages.BatteryS2B1;
            return SystemImages.BatteryS2B0;
        }
      }
    }
  }
}
