namespace ObbeDex.Camera.Canon210.IO
{
    /// <summary>
    /// ISO speed codes of PropID_ISOSpeed: 0 is auto, 0x48 is ISO 100, and each full stop adds 8
    /// (third stops add 3 and 5).
    /// </summary>
    public enum PropertyISOENUM : uint
    {
        AUTO = 0x00000000,
        PropIsoSpeed_6 = 0x00000028,
        PropIsoSpeed_12 = 0x00000030,
        PropIsoSpeed_25 = 0x00000038,
        PropIsoSpeed_50 = 0x00000040,
        PropIsoSpeed_100 = 0x00000048,
        PropIsoSpeed_125 = 0x0000004b,
        PropIsoSpeed_160 = 0x0000004d,
        PropIsoSpeed_200 = 0x00000050,
        PropIsoSpeed_250 = 0x00000053,
        PropIsoSpeed_320 = 0x00000055,
        PropIsoSpeed_400 = 0x00000058,
        PropIsoSpeed_500 = 0x0000005b,
        PropIsoSpeed_640 = 0x0000005d,
        PropIsoSpeed_800 = 0x00000060,
        PropIsoSpeed_1000 = 0x00000063,
        PropIsoSpeed_1250 = 0x00000065,
        PropIsoSpeed_1600 = 0x00000068,
        PropIsoSpeed_3200 = 0x00000070,
        PropIsoSpeed_6400 = 0x00000078,
        PropIsoSpeed_12800 = 0x00000080,
        PropIsoSpeed_25600 = 0x00000088,
        PropIsoSpeed_51200 = 0x00000090,
        PropIsoSpeed_102400 = 0x00000098,
    }
    /// <summary>
    /// Drive mode codes of PropID_DriveMode; the values are the EDSDK.DriveMode_ constants.
    /// </summary>
    public enum PropertyDriveModeENUM : uint
    {
        Single = EDSDKLib.EDSDK.DriveMode_SINGLE,
        Continuous = EDSDKLib.EDSDK.DriveMode_CONTINU,
        Video = EDSDKLib.EDSDK.DriveMode_VIDEO,
        HighSpeed = EDSDKLib.EDSDK.DriveMode_CONTI_HIGH,
        LowSpeed = EDSDKLib.EDSDK.DriveMode_CONTI_LOW,
        Silent = EDSDKLib.EDSDK.DriveMode_SILENT,
        AF10SecContinuous = EDSDKLib.EDSDK.DriveMode_SELF_CUSTOM,
        AF10Sec = EDSDKLib.EDSDK.DriveMode_SELF_10,
        AF2Sec = EDSDKLib.EDSDK.DriveMode_SELF_2,
    }
}
