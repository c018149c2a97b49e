/*
 * Describes one camera body: it passes model number 281 to the shared CameraModel base and returns
 * fixed processor, release and large JPEG size values. Its registration runs the base registration
 * first and then adds the model's own properties. These include a constant model name, a battery
 * level, an exposure-mode list and three custom-function settings, each with its own labelled
 * choices.
 */
using System.Collections.Generic;
using System.Drawing;
using ObbeDex.Basics.Configurations;
using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Camera.Canon210.CameraModels
{
  public class CameraModel281_1DMkIV : CameraModel
  {
    public override int PropertyDigicProcessor
    {
      get { return 4; }
    }

    public override int TypeOfRelease { get { return 2; } }

    public CameraModel281_1DMkIV(CameraController inCamera, EDSDK.EdsDeviceInfo inDeviceInfo)
      : base(inCamera, inDeviceInfo, 281)
    { }

    protected override void RegisterPropertiesOptional()
    {
      base.RegisterPropertiesOptional();
      RegisterIsSupport(CameraIsSupportEnum.IsSizeJpegLargeAvailable);
      RegisterIsSupport(CameraIsSupportEnum.IsSizeJpegSmallAvailable);
      Properties.Register(new Constant(this, CameraPropertyEnum.ModelxD, "1D-MkIV"));
      Properties.Register(new PropertyOwner(this, false));
      Properties.Register(new PropertyArtist(this, false));
      Properties.Register(new PropertyCopyright(this, false));
      Properties.Register(new PropertyBatteryLevel(this, 4));
      // The flag given to the exposure-mode property is the inverse of IsAeModeChangeable, and
      // only manual, Av, Tv and program modes are offered as labels.
      Properties.Register(new PropertyAeMode(this, !IsSupport(CameraIsSupportEnum.CanSetAeMode),
        new List<KeyValuePair<uint, string>>(
                new[] {
                  new KeyValuePair<uint, string>(EDSDK.AEMode_Manual, "MANUAL"),
                  new KeyValuePair<uint, string>(EDSDK.AEMode_Av, "AV"), 
                  new KeyValuePair<uint, string>(EDSDK.AEMode_Tv, "TV"), 
                  new KeyValuePair<uint, string>(EDSDK.AEMode_Program, "PROGRAM")
                })));
      // Each custom function is registered with its own hex code and a label list keyed by the raw
      // values the camera reports. The lists differ per function: CFn3 offers three states and
      // CFn9 offers two.
      Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.CFn3, 0x60F,
        new List<KeyValuePair<uint, string>>(
                new[] {
                  new KeyValuePair<uint, string>(0, "Off"),
                  new KeyValuePair<uint, string>(1, "On"),
                  new KeyValuePair<uint, string>(2, "On: Down with SET (button)")
                })));
      Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.CFn4, 0x201,
        new List<KeyValuePair<uint, string>>(
                new[] {
                  new KeyValuePair<uint, string>(0, "Off"),
                  new KeyValuePair<uint, string>(1, "Auto"),
                  new KeyValuePair<uint, string>(2, "On")
                })));
      Properties.Register(new PropertyCFnEx(this, CameraPropertyEnum.CFn9, 0x810,
        new List<KeyValuePair<uint, string>>(
                new[] {
                  new KeyValuePair<uint, string>(0, "Off"),
                  new KeyValuePair<uint, string>(1, "On")
                })));
    }


    /// <summary>
    /// Fixed pixel size of a large JPEG for this body, 4896 by 3264, independent of anything read
    /// from the camera.
    /// </summary>
    public override Size LargeJpegSize()
    {
      return new Size(4896, 3264);
    }
  }
}
