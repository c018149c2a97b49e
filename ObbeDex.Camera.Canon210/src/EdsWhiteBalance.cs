/*
 * Names the white balance settings by their EDSDK constants, so a raw property value can be cast
 * to a readable member. The members carry the constants directly and add no value of their own.
 */
namespace ObbeDex.Camera.Canon210
{
	/// <summary>
	/// White balance codes of PropID_WhiteBalance; the values are the EDSDK.WhiteBalance_ constants
	/// (WhitePaper 1-5 are the Manual 1-5 settings).
	/// </summary>
	public enum EdsWhiteBalance : uint {
		Auto = EDSDKLib.EDSDK.WhiteBalance_Auto,
		Daylight = EDSDKLib.EDSDK.WhiteBalance_Daylight,
		Cloudy = EDSDKLib.EDSDK.WhiteBalance_Cloudy,
		Tangsten = EDSDKLib.EDSDK.WhiteBalance_Tungsten,
		Fluorescent = EDSDKLib.EDSDK.WhiteBalance_Fluorescent,
		Strobe = EDSDKLib.EDSDK.WhiteBalance_Strobe,
		/// <summary>
		/// WhitePaper maps to Manual1 and has no numeral. WhitePaper2 to 5 map to Manual2 to 5 and
		/// are declared further down, after the first PCSet entries.
		/// </summary>
		WhitePaper = EDSDKLib.EDSDK.WhiteBalance_Manual1,
		Shade = EDSDKLib.EDSDK.WhiteBalance_Shade,
		ColorTemp = EDSDKLib.EDSDK.WhiteBalance_ColorTemp,
		PCSet1 = EDSDKLib.EDSDK.WhiteBalance_PCSet1,
		PCSet2 = EDSDKLib.EDSDK.WhiteBalance_PCSet2,
		PCSet3 = EDSDKLib.EDSDK.WhiteBalance_PCSet3,
		WhitePaper2 = EDSDKLib.EDSDK.WhiteBalance_Manual2,
		WhitePaper3 = EDSDKLib.EDSDK.WhiteBalance_Manual3,
		WhitePaper4 = EDSDKLib.EDSDK.WhiteBalance_Manual4,
		WhitePaper5 = EDSDKLib.EDSDK.WhiteBalance_Manual5,
		PCSet4 = EDSDKLib.EDSDK.WhiteBalance_PCSet4,
		PCSet5 = EDSDKLib.EDSDK.WhiteBalance_PCSet5,
	}
}
