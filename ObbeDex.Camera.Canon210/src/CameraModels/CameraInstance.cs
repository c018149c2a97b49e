/*
 * Chooses the CameraModel subclass for a connected device from its device info. The reserved field
 * is XORed with a fixed constant, and the result is matched against codes of the form 0x80000nnn,
 * where nnn is the number in the chosen class's name. Unmatched codes are logged and fall back to
 * the generic model 153, so Get never returns null.
 */
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Camera.Canon210.EDSDKLib;

namespace ObbeDex.Camera.Canon210.CameraModels
{
  public class CameraInstance
  {
    public static CameraModel Get(CameraController controller, EDSDK.EdsDeviceInfo deviceInfo)
    {
      // The switch tests this XOR result, not the raw reserved value, which is why both are logged
      // below when no case matches.
      uint tested = 824475195 ^ deviceInfo.reserved;

      switch (tested)
      {
        case 0x80000153:
          return new CameraModel153(controller, deviceInfo);
        case 0x80000167:    return new CameraModel167(controller, deviceInfo);
        case 0x80000169:    return new CameraModel169_1DMkIII(controller, deviceInfo);
        case 0x80000170:    return new CameraModel170_300D(controller, deviceInfo);
        case 0x80000174:    return new CameraModel174(controller, deviceInfo);
        case 0x80000175:    return new CameraModel175_20D(controller, deviceInfo);
        case 0x80000176:    return new CameraModel176_450D(controller, deviceInfo);
        case 0x80000188:    return new CameraModel188(controller, deviceInfo);
        case 0x80000189:    return new CameraModel189_350D(controller, deviceInfo);
        case 0x80000190:    return new CameraModel190_40D(controller, deviceInfo);
        case 0x80000213:    return new CameraModel213_5D(controller, deviceInfo);
        case 0x80000215:    return new CameraModel215(controller, deviceInfo);
        case 0x80000218:    return new CameraModel218_5DMkII(controller, deviceInfo);
        case 0x80000232:    return new CameraModel232(controller, deviceInfo);
        case 0x80000234:    return new CameraModel234_30D(controller, deviceInfo);
        case 0x80000236:    return new CameraModel236_400D(controller, deviceInfo);
        case 0x80000250:    return new CameraModel250_7D(controller, deviceInfo);
        case 0x80000252:    return new CameraModel252_500D(controller, deviceInfo);
        case 0x80000254:    return new CameraModel254_1000D(controller, deviceInfo);
        // Two different codes, 261 and 292, share the 50D model class.
        case 0x80000261:
        case 0x80000292:    return new CameraModel261_50D(controller, deviceInfo);
        case 0x80000269:    return new CameraModel269_1Dx(controller, deviceInfo);
        case 0x80000270:    return new CameraModel270_550D(controller, deviceInfo);
        case 0x80000281:    return new CameraModel281_1DMkIV(controller, deviceInfo);
        case 0x80000285:    return new CameraModel285_5DMkIII(controller, deviceInfo);
        case 0x80000286:    return new CameraModel286_600D(controller, deviceInfo);
        case 0x80000287:    return new CameraModel287_60D(controller, deviceInfo);
        case 0x80000288:    return new CameraModel288_1100D(controller, deviceInfo);
        case 0x80000301:    return new CameraModel301_650D(controller, deviceInfo);
        case 0x80000302:    return new CameraModel302_6D(controller, deviceInfo);
        // An unmatched device still gets a working model. Before the generic 153 model is created,
        // the UI log receives its description, its raw reserved number and the computed code in
        // decimal and hex.
        default:
          Logger.LogUI("DEVICEINFO DESCRIPTION IS " + deviceInfo.szDeviceDescription);
          Logger.LogUI("DEVICEINFO NUMBER IS " + deviceInfo.reserved + ".");
          Logger.LogUI("YOUR *REAL* MODEL NUMBER IS " + tested +
              "(" + tested.ToString("X") + ")");
          Logger.LogUI("Generic model 153 assumed!");
          return new CameraModel153(controller, deviceInfo);
      }
    }
  }
}
