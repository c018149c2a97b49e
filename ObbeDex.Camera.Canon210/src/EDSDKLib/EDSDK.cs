// EDSDK.cs

namespace ObbeDex.Camera.Canon210.EDSDKLib
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Class that covers the EDSDK Library
    /// </summary>
    public class EDSDK
    {
        /// <summary>
        /// Prefix for the native library path in every DllImport below, which makes
        /// "Canon210\EDSDK.dll" a relative path. It must stay a compile-time const because
        /// attribute arguments accept only constants, and editing it moves every native binding at
        /// once.
        /// </summary>
        internal const String Folder = "Canon210\\";

        #region Constant Declarations
        //--------------------------------
        // constant definition
        //--------------------------------

        // property IDs //
        public const uint PropID_Unknown = 0x0000FFFF;

        // property IDs supported on each camera model //
        public const uint kEdsPropID_PrivateKey = 0x01000000;
        /// <summary>
        /// PropID_ModelID equals kEdsPropID_PrivateKey (bit 24) plus 1. Every ID below written as
        /// 0x01xxxxxx carries the same bit; for example, PropID_PFn 0x0100000A is 0x01000000 |
        /// 0x0A. Masking an ID with 0x00FFFFFF therefore does not give a unique value:
        /// PropID_ModelID and PropID_PFn's neighbours overlap with the plain IDs.
        /// </summary>
        public const uint PropID_ModelID = 0x01000001;

        /// <summary>
        /// These IDs go in the inPropertyID argument of EdsGetPropertySize, EdsGetPropertyData and
        /// EdsSetPropertyData. The typed EdsGetPropertyData overload the caller picks decides how
        /// the returned bytes are read, so its layout has to match the property's data.
        /// </summary>
        public const uint PropID_ProductName = 0x00000002;
        public const uint PropID_BodyID = 0x00000003;
        public const uint PropID_OwnerName = 0x00000004;
        public const uint PropID_MakerName = 0x00000005;

        public const uint PropID_DateTime = 0x00000006;

        public const uint PropID_FirmwareVersion = 0x00000007;

        public const uint PropID_BatteryLevel = 0x00000008;

        public const uint PropID_CFn = 0x00000009;
        public const uint PropID_PFn = 0x0100000A;
        public const uint PropID_SaveTo = 0x0000000B;

        public const uint PropID_UserWhiteBalanceData = 0x01000201;
        public const uint PropID_UserToneCurveData = 0x01000202;
        public const uint PropID_UserPictureStyleData = 0x01000203;

        public const uint PropID_ManualWhiteBalanceData = 0x01000204;

        public const uint PropID_PictureStyleLutParam = 0x01000210;

        public const uint PropID_CurrentStorage = 0x0000000C;
        public const uint PropID_CurrentFolder = 0x0000000D;
        public const uint PropID_MyMenu = 0x0000000E;

        public const uint PropID_BatteryQuality = 0x00000010;
        /// <summary>
        /// PropID_BatteryShutterCount shares its value 0x01000211 with PropID_LensID further down.
        /// A comparison against the raw number cannot tell which of the two was meant, and one
        /// switch cannot carry both as case labels.
        /// </summary>
        public const uint PropID_BatteryShutterCount = 0x01000211;
        public const uint PropID_BatteryCalibration = 0x01000212;
        public const uint PropID_BatteryName = 0x01000213;

        public const uint PropID_Error_for_Display = 0x01000214;

        public const uint PropID_BodyIDEx = 0x00000015;

        ///time zone setting    
        public const uint PropID_UTCTime = 0x01000216;
        public const uint PropID_TimeZone = 0x01000217;
        public const uint PropID_SummerTimeSetting = 0x01000218;

        public const uint PropID_CanonLogGanmma = 0x01000219;

        public const uint PropID_HDDirectoryStructure = 0x00000020;

        public const uint PropID_WFTStatus = 0x01000221;
        public const uint PropID_DataInputTransmission = 0x01000250;

        public const uint PropID_QuickReviewTime = 0x0000000F;

        public const uint PropID_ShutterCounter = 0x01000222;

        public const uint PropID_PhotoStudioMode = 0x01000230;
        public const uint PropID_SpecialOption = 0x01000231;

        /// <summary>
        /// Shooting image quality setting value.
        /// </summary>
        public const uint PropID_ImageQuality = 0x00000100;
        /// <summary>
        /// JPEG Image quality setting value.
        /// </summary>
        public const uint PropID_JpegQuality = 0x00000101;
        /// <summary>
        /// Setting value of shooting image orientation.
        /// </summary>
        public const uint PropID_Orientation = 0x00000102;
        public const uint PropID_ICCProfile = 0x00000103;
        public const uint PropID_FocusInfo = 0x00000104;
        public const uint PropID_DigitalExposure = 0x00000105;
        /// <summary>
        /// White balance setting value.
        /// </summary>
        public const uint PropID_WhiteBalance = 0x00000106;
        public const uint PropID_ColorTemperature = 0x00000107;
        public const uint PropID_WhiteBalanceShift = 0x00000108;
        public const uint PropID_Contrast = 0x00000109;
        public const uint PropID_ColorSaturation = 0x0000010A;
        public const uint PropID_ColorTone = 0x0000010B;
        public const uint PropID_Sharpness = 0x0000010C;
        public const uint PropID_ColorSpace = 0x0000010D;
        public const uint PropID_ToneCurve = 0x0000010E;
        public const uint PropID_PhotoEffect = 0x0000010F;
        public const uint PropID_FilterEffect = 0x00000110;
        public const uint PropID_ToningEffect = 0x00000111;
        public const uint PropID_ParameterSet = 0x00000112;
        public const uint PropID_ColorMatrix = 0x00000113;
        public const uint PropID_PictureStyle = 0x00000114;
        public const uint PropID_PictureStyleDesc = 0x00000115;
        public const uint PropID_ETTL2Mode = 0x00000117;
        public const uint PropID_PictureStyleCaption = 0x00000200;

        /// <summary>
        /// PropID_Rating has the same value as PropID_BatteryCalibration (0x01000212). Code that
        /// receives this number in a property event sees one ID and must decide from context which
        /// meaning applies.
        /// </summary>
        public const uint PropID_Rating = 0x01000212;

        /// <summary>
        /// movie
        /// </summary>
        public const uint PropID_MovieDuration = 0x01000280;
        public const uint PropID_VideoSnapTime = 0x01000281;

        /// <summary>
        /// music
        /// </summary>
        public const uint PropID_MusicTitle = 0x01000221;
        /// <summary>
        /// PropID_MusicOrder repeats PropID_ShutterCounter's 0x01000222. PropID_MusicTitle just
        /// above repeats PropID_WFTStatus's 0x01000221. Both pairs carry over into the PROPERTYID
        /// enum as duplicate values.
        /// </summary>
        public const uint PropID_MusicOrder = 0x01000222;

        /// <summary>
        /// gps
        /// </summary>
        public const uint PropID_GPSLogNum = 0x01000224;
        public const uint PropID_GPSDeviceActive = 0x01000225;
        public const uint PropID_PropID_GPSLogCtrl = 0x01000226;


        /// <summary>
        /// These three IDs sit in the 0x300 range, between the picture-style block (0x100 to 0x200)
        /// and the shooting block that starts at 0x400.
        /// </summary>
        public const uint PropID_Linear = 0x300;
        public const uint PropID_ClickWBPoint = 0x301;
        public const uint PropID_WBCoeffs = 0x302;

        

        /// <summary>
        /// Occupies only bit 31. No other property ID here uses that bit, so an ID OR-ed with this
        /// flag can be recovered by masking with 0x7FFFFFFF; for example, 0x80000406 gives back
        /// PropID_Tv 0x406.
        /// </summary>
        public const uint PropID_AtCapture_Flag = 0x80000000;

        public const uint PropID_AEMode = 0x00000400;
        public const uint PropID_DriveMode = 0x00000401;
        public const uint PropID_ISOSpeed = 0x00000402;
        public const uint PropID_MeteringMode = 0x00000403;
        public const uint PropID_AFMode = 0x00000404;
        public const uint PropID_Av = 0x00000405;
        public const uint PropID_Tv = 0x00000406;
        public const uint PropID_ExposureCompensation = 0x00000407;
        public const uint PropID_FlashCompensation = 0x00000408;
        public const uint PropID_FocalLength = 0x00000409;
        public const uint PropID_AvailableShots = 0x0000040A;
        public const uint PropID_Bracket = 0x0000040B;
        public const uint PropID_WhiteBalanceBracket = 0x0000040C;
        public const uint PropID_LensName = 0x0000040D;
        public const uint PropID_AEBracket = 0x0000040E;
        public const uint PropID_FEBracket = 0x0000040F;
        public const uint PropID_ISOBracket = 0x00000410;
        public const uint PropID_NoiseReduction = 0x00000411;
        public const uint PropID_FlashOn = 0x00000412;
        public const uint PropID_RedEye = 0x00000413;
        public const uint PropID_FlashMode = 0x00000414;
        public const uint PropID_TempStatus = 0x01000415;
        public const uint PropID_LensStatus = 0x00000416;

        public const uint PropID_Artist = 0x00000418;
        public const uint PropID_Copyright = 0x00000419;

        /// <summary>
        /// bracket value //
        /// </summary>
        public const uint PropID_BracetValue = 0x0000041A;
        public const uint PropID_ProgramShift = 0x0000041B;
        public const uint PropID_Brightness = 0x0100041C;
        public const uint PropID_LensAdjustParams = 0x0100041D;
        public const uint PropID_EFCompensation = 0x0000041E;
        public const uint PropID_AloMode = 0x0100041F;
        public const uint PropID_FlashChargingState = 0x01000420;
        public const uint PropID_MirrorLockUpState = 0x01000421;
        public const uint PropID_FixedMovie = 0x01000422;
        public const uint PropID_MovieParam = 0x01000423;
        public const uint PropID_OneshotRawOn = 0x01000424;
        public const uint PropID_AEModeMovie = 0x01000425;
        public const uint PropID_Aspect = 0x01000431;
        public const uint PropID_StroboDispState = 0x01000432;
        public const uint PropID_ContinuousAFMode = 0x01000433;
        public const uint PropID_BuiltinStroboMode = 0x01000434;

        public const uint PropID_MovieSoundRecord = 0x01000427;
        public const uint PropID_MovieRecVolume = 0x01000428;
        public const uint PropID_WindCut = 0x01000429;

        public const uint PropID_AEModeSelect = 0x00000436;

        /// <summary>
        /// PowerShot AE mode setting (movie still picture common)
        /// </summary>
        public const uint PropID_AEModeCustom = 0x01000437;
        public const uint PropID_MirrorUpSetting = 0x01000438;
        public const uint PropID_HilightTonePriority = 0x01000439;
        public const uint PropID_AFSelectFocusArea = 0x0100043A;
        public const uint PropID_HDRSetting = 0x0100043B;
        public const uint PropID_AEBracketType = 0x0100043C;
        public const uint PropID_HiIsoSettingNoiseReduction = 0x0100043D;
        public const uint PropID_MovieServoAf = 0x0100043E;
        public const uint PropID_Attenuator = 0x0100043F;


        /// <summary>
        /// Same numeric value as PropID_BatteryShutterCount (0x01000211). See the note there.
        /// </summary>
        public const uint PropID_LensID = 0x01000211;

        public const uint PropID_Evf_OutputDevice = 0x00000500;
        public const uint PropID_Evf_Mode = 0x00000501;
        public const uint PropID_Evf_WhiteBalance = 0x00000502;
        public const uint PropID_Evf_ColorTemperature = 0x00000503;
        public const uint PropID_Evf_DepthOfFieldPreview = 0x00000504;

        public const uint PropID_Evf_Sharpness = 0x01000505;
        public const uint PropID_Evf_ClickWBCoeffs = 0x01000506;
        public const uint PropID_Evf_Zoom = 0x00000507;
        public const uint PropID_Evf_ZoomPosition = 0x00000508;
        public const uint PropID_Evf_FocusAid = 0x00000509;
        public const uint PropID_Evf_Histogram = 0x0000050A;
        public const uint PropID_Evf_ImagePosition = 0x0000050B;
        public const uint PropID_Evf_HistogramStatus = 0x0000050C;

        public const uint PropID_Evf_ExposureSimMode = 0x0100050D;
        public const uint PropID_Evf_AFMode = 0x0000050E;
        public const uint PropID_Record = 0x00000510;
        public const uint PropID_Evf_LiveFocusInfo = 0x01000511;
        public const uint PropID_Evf_MovieSize = 0x01000512;
        public const uint PropID_Evf_ViewType = 0x01000513;
        public const uint PropID_Evf_MirrorDownStatus = 0x01000514;

        public const uint PropID_Evf_HistogramY = 0x00000515;
        public const uint PropID_Evf_HistogramR = 0x00000516;
        public const uint PropID_Evf_HistogramG = 0x00000517;
        public const uint PropID_Evf_HistogramB = 0x00000518;

        public const uint PropID_Evf_ImageSize = 0x00000540;
        public const uint PropID_Evf_ZoomRect = 0x00000541;

        public const uint PropID_Evf_MovieMode = 0x01000542;
        public const uint PropID_Evf_Audio = 0x01000543;
        public const uint PropID_Evf_RollingPitching = 0x01000544;
        public const uint PropID_Evf_ImageClipRect = 0x00000545;

        /// <summary>
        /// GPS IDs start at 0x800 and are not contiguous: after 0x808 the list jumps to 0x812 and
        /// 0x81D. Loops over a range of IDs would hit values that are not declared here.
        /// </summary>
        public const uint PropID_GPSVersionID = 0x00000800;

        public const uint PropID_GPSLatitudeRef = 0x00000801;

        public const uint PropID_GPSLatitude = 0x00000802;

        public const uint PropID_GPSLongitudeRef = 0x00000803;

        public const uint PropID_GPSLongitude = 0x00000804;

        public const uint PropID_GPSAltitudeRef = 0x00000805;

        public const uint PropID_GPSAltitude = 0x00000806;

        public const uint PropID_GPSTimeStamp = 0x00000807;

        public const uint PropID_GPSSatellites = 0x00000808;

        public const uint PropID_GPSMapDatum = 0x00000812;

        public const uint PropID_GPSDateStamp = 0x0000081D;

        public const uint PropID_StroboSetting = 0x01000515;
        public const uint PropID_StroboWirelessSetting = 0x01000516;
        public const uint PropID_StroboFiring = 0x01000517;


        /// <summary>
        /// These two IDs are 0x01000040 and 0x01000041, i.e. private-key values in the 0x40 slot.
        /// The test IDs below use the plain 0x60 to 0x65 range.
        /// </summary>
        public const uint PropID_NextObject = 0x01000040;
        public const uint PropID_CaptureFileNumber = 0x01000041;

        // obtain additional parameters for test use of PTP-IP //
        public const uint PropID_MACAddress = 0x00000060;
        public const uint PropID_WebServiceSpec = 0x00000061;
        public const uint PropID_WebServiceData = 0x00000062;
        public const uint PropID_RootCertificateSpec = 0x00000063;
        public const uint PropID_RootCertificateData = 0x00000064;
        public const uint PropID_DeviceUUID = 0x00000065;


        // command ID's //

        public const uint CameraCommand_TakePicture = 0x00000000;
        /// <summary>
        /// Command IDs are passed as inCommand to EdsSendCommand, whose inParam is an Int32. The
        /// 0x0000 to 0x0004 commands form one group, the 0x01xx commands a second and the 0x1000
        /// commands a third.
        /// </summary>
        public const uint CameraCommand_ExtendShutDownTimer = 0x00000001;
        public const uint CameraCommand_BulbStart = 0x00000002;
        public const uint CameraCommand_BulbEnd = 0x00000003;
        /// <summary>
        /// The interface operation (on camera or we can say, the soft switch)
        /// </summary>
        public const uint CameraCommand_ReleaseSwitch = 0x00000004;

        /// <summary>
        /// Commands 0x102 to 0x109 are numbered consecutively. 0x10C for GPS logging sits further
        /// on, with 0x10A and 0x10B left undeclared.
        /// </summary>
        public const uint CameraCommand_DoAfEvf = 0x00000102;
        public const uint CameraCommand_DriveLensEvf = 0x00000103;
        public const uint CameraCommand_DoClickWBEvf = 0x00000104;
        public const uint CameraCommand_ResetMirrorLockUpState = 0x00000105;
        public const uint CameraCommand_PopUpBuiltInlFlash = 0x00000106;
        public const uint CameraCommand_MovieSelectSwON = 0x00000107;
        public const uint CameraCommand_MovieSelectSwOFF = 0x00000108;
        public const uint CameraCommand_RequestRollPitchLevel = 0x00000109;

        //パススルー
        public const uint CameraCommand_PassThrough = 0x00001000;
        //ctgファイル（静止画フォーマット/動画フォーマット）をセットする     
        public const uint CameraCommand_SetCtg= 0x00001008;

        /// <summary>
        /// The X in "0X00001009" is just C#'s uppercase hex prefix; the value follows 0x1008
        /// directly. The next command, 0x100A, closes the pair.
        /// </summary>
        public const uint CameraCommand_SendPartialObjectEx = 0X00001009;

        public const uint CameraCommand_EndSendPartialObjectEx = 0x0000100A;
        /// <summary>
        /// For GPS loging
        /// </summary>
        public const uint CameraCommand_GpsLoggingDataMode = 0x0000010C;

        // camera state ID's //
        public const uint CameraState_UILock = 0x00000000;
        /// <summary>
        /// State IDs are for EdsSendStatusCommand, not EdsSendCommand. Their numbering overlaps the
        /// command IDs above (0 to 3 in both lists), so mixing up the two imports sends a
        /// valid-looking but different request.
        /// </summary>
        public const uint CameraState_UIUnLock = 0x00000001;
        public const uint CameraState_EnterDirectTransfer = 0x00000002;
        public const uint CameraState_ExitDirectTransfer = 0x00000003;
        public const uint CameraStatusCommand_StartDownloadSequence = 0x00000005;
        public const uint CameraStatusCommand_EndDownloadSequence = 0x00000006;

        // SDK sub device types //
        public const uint DeviceSubType_RAPI = 0;
        /// <summary>
        /// The plain values 0, 1 and 2 match the UInt32 DeviceSubType field of EdsDeviceInfo, which
        /// EdsGetDeviceInfo fills.
        /// </summary>
        public const uint DeviceSubType_PTP = 1;
        public const uint DeviceSubType_PTP_IP = 2;

        // save for setting destination //
        public const uint SaveTo_Camera = 1;	// Camera memory  
        /// <summary>
        /// SaveTo_Both, 3, is numerically SaveTo_Camera | SaveTo_Host (1 | 2).
        /// </summary>
        public const uint SaveTo_Host = 2;		// Computer
        public const uint SaveTo_Both = 3;    // Both on Computer and on Camera Memory

        // image format types //
        public const int ImageFormat_Unknown = 0;
        /// <summary>
        /// These int constants repeat the EdsImageType enum values 0, 1, 2, 4 and 6 as signed
        /// numbers. ImageFormat_CR2_Jpeg, 7, has no counterpart in that enum.
        /// </summary>
        public const int ImageFormat_Jpeg = 1;
        public const int ImageFormat_CRW = 2;
        public const int ImageFormat_RAW = 4;
        public const int ImageFormat_CR2 = 6;
        public const int ImageFormat_CR2_Jpeg = 7;
        //Large
        public const int ImageSize_Large = 0;
        //Medium
        public const int ImageSize_Middle = 1;
        //Small
        public const int ImageSize_Small = 2;
        //Medium 1
        public const int ImageSize_Middle1 = 5;
        //Medium 2
        public const int ImageSize_Middle2 = 6;
        //Small 1
        public const int ImageSize_Small1 = 14;
        //Small 2
        public const int ImageSize_Small2 = 15;
        //Small 3
        public const int ImageSize_Small3 = 16;
        /// <summary>
        /// Size codes are not contiguous (0, 1, 2, 5, 6, 14, 15, 16). A range check such as "value
        /// &lt;= ImageSize_Small" misses the numbered variants. Unknown is -1, so it lies below
        /// every real size.
        /// </summary>
        public const int ImageSize_Unknown = -1;

        // JPEG quality //
        public const int ImageQuality_Normal = 2;
        public const int ImageQuality_Fine = 3;
        public const int ImageQuality_Lossless = 4;
        public const int ImageQuality_SuperFine = 5;
        public const int ImageQuality_Unknown = -1;

        public const uint BatteryLevel_Empty = 1;
        public const uint BatteryLevel_Low = 30;
        public const uint BatteryLevel_Half = 50;
        public const uint BatteryLevel_Normal = 80;
        /// <summary>
        /// All 32 bits set, far above the other levels (1, 30, 50, 80), so a comparison like "level
        /// &lt; BatteryLevel_Low" never treats AC as low.
        /// </summary>
        public const uint BatteryLevel_AC = 0xffffffff;


        /// <summary>
        /// Quality numbers fall from Full = 3 to Low = 0, so a larger value ranks higher in this
        /// list.
        /// </summary>
        public const uint BatteryQuality_Full = 3;
        public const uint BatteryQuality_HI = 2;
        public const uint BatteryQuality_Half = 1;
        public const uint BatteryQuality_Low = 0;

        // white balance types //
        public const int WhiteBalance_Click = -1;
        /// <summary>
        /// Click is -1 and the rest are non-negative, so these must be compared as signed ints.
        /// Numbering is not grouped: Shade is 8, ColorTemp 9, and the manual and PC-set values are
        /// scattered between 6 and 21.
        /// </summary>
        public const int WhiteBalance_Auto = 0;
        public const int WhiteBalance_Daylight = 1;
        public const int WhiteBalance_Cloudy = 2;
        public const int WhiteBalance_Tungsten = 3;
        public const int WhiteBalance_Fluorescent = 4;
        public const int WhiteBalance_Strobe = 5;
        public const int WhiteBalance_Shade = 8;
        public const int WhiteBalance_ColorTemp = 9;
        /// <summary>
        /// Manual and PCSet values interleave, e.g. Manual1 = 6, PCSet1 to PCSet3 = 10 to 12,
        /// Manual2 = 15. ConvertMWB below takes WhiteBalance_PCSet3 (12) as a byte count, so
        /// changing that value changes its output layout.
        /// </summary>
        public const int WhiteBalance_Manual1 = 6;
        public const int WhiteBalance_Manual2 = 15;
        public const int WhiteBalance_Manual3 = 16;
        public const int WhiteBalance_Manual4 = 18;
        public const int WhiteBalance_Manual5 = 19;
        public const int WhiteBalance_PCSet1 = 10;
        public const int WhiteBalance_PCSet2 = 11;
        public const int WhiteBalance_PCSet3 = 12;
        public const int WhiteBalance_PCSet4 = 20;
        public const int WhiteBalance_PCSet5 = 21;

        // photo effect types //
        public const int PhotoEffect_Off = 0;
        public const int PhotoEffect_Monochrome = 5;

        // color matrix types //
        public const int ColorMatrix_Custom = 0;
        public const int ColorMatrix_1 = 1;
        public const int ColorMatrix_2 = 2;
        public const int ColorMatrix_3 = 3;
        public const int ColorMatrix_4 = 4;
        public const int ColorMatrix_5 = 5;
        public const int ColorMatrix_6 = 6;
        public const int ColorMatrix_7 = 7;

        // filter effect types //
        public const int FilterEffect_None = 0;
        public const int FilterEffect_Yellow = 1;
        public const int FilterEffect_Orange = 2;
        public const int FilterEffect_Red = 3;
        public const int FilterEffect_Green = 4;

        // toning effect types //
        public const int TonigEffect_None = 0;
        public const int TonigEffect_Sepia = 1;
        public const int TonigEffect_Blue = 2;
        public const int TonigEffect_Purple = 3;
        public const int TonigEffect_Green = 4;

        // color space types //
        public const uint ColorSpace_sRGB = 1;
        public const uint ColorSpace_AdobeRGB = 2;
        /// <summary>
        /// Unknown is all bits set, distinct from the two real spaces 1 and 2.
        /// </summary>
        public const uint ColorSpace_Unknown = 0xffffffff;

        // picture style types //
        public const uint PictureStyle_Standard = 0x0081;
        /// <summary>
        /// Style codes fall in three groups by their high nibble: 0x8x built-in styles, 0x2x user
        /// styles (0x21 to 0x23) and 0x4x PC styles (0x41 to 0x43).
        /// </summary>
        public const uint PictureStyle_Portrait = 0x0082;
        public const uint PictureStyle_Landscape = 0x0083;
        public const uint PictureStyle_Neutral = 0x0084;
        public const uint PictureStyle_Faithful = 0x0085;
        public const uint PictureStyle_Monochrome = 0x0086;
        public const uint PictureStyle_Auto = 0x0087;
        public const uint PictureStyle_User1 = 0x0021;
        public const uint PictureStyle_User2 = 0x0022;
        public const uint PictureStyle_User3 = 0x0023;
        public const uint PictureStyle_PC1 = 0x0041;
        public const uint PictureStyle_PC2 = 0x0042;
        public const uint PictureStyle_PC3 = 0x0043;

        /// <summary>
        /// AE mode
        /// </summary>
        public const uint AEMode_Program = 0;
        public const uint AEMode_Tv = 1;
        public const uint AEMode_Av = 2;
        public const uint AEMode_Manual = 3;
        public const uint AEMode_Bulb = 4;
        public const uint AEMode_A_DEP = 5;
        public const uint AEMode_DEP = 6;
        public const uint AEMode_Custom = 7;
        public const uint AEMode_Lock = 8;
        public const uint AEMode_Green = 9;
        //nightPortrait
        public const uint AEMode_NightPortrait = 10;
        public const uint AEMode_Sports = 11;
        public const uint AEMode_Portrait = 12;
        public const uint AEMode_Landscape = 13;
        public const uint AEMode_Closeup = 14;
        public const uint AEMode_FlashOff = 15;
        public const uint AEMode_Custom2 = 16;
        public const uint AEMode_Custom3 = 17;
        public const uint AEMode_CreativeAuto = 19;
        public const uint AEMode_Movie = 20;
        public const uint AEMode_CreativeMovie = 21;
        public const uint AEMode_SceneIntelligentAuto = 22;
        public const uint AEMode_HoldingsNightView = 23;
        public const uint AEMode_AutoHdr = 24;
        public const uint AEMode_SCN = 25;

        /// <summary>
        /// AE mode numbers run 0 to 25 with 18 skipped. Unknown uses all bits set rather than the
        /// next free number.
        /// </summary>
        public const uint AEMode_Unknown = 0xffffffff;

        /// <summary>
        /// drive mode types //
        /// </summary>
        public const uint DriveMode_SINGLE = 0;
        public const uint DriveMode_CONTINU = 1;
        public const uint DriveMode_VIDEO = 2;
        public const uint DriveMode_CONTI_HIGH = 4;
        public const uint DriveMode_CONTI_LOW = 5;
        public const uint DriveMode_SILENT = 6;
        public const uint DriveMode_SELF_CUSTOM = 7;
        public const uint DriveMode_SELF_10 = 16;
        public const uint DriveMode_SELF_2 = 17;


        public const uint DriveMode_CONTI_SUPER_HIGH = 18;
        public const uint DriveMode_SILENT_SINGLE = 19;
        public const uint DriveMode_SILENT_CONTI = 20;

        // bracket types //
        public const uint Bracket_AEB = 0x00000001;
        /// <summary>
        /// Bracket types are single bits (1, 2, 4, 8), so several can be tested with &amp;.
        /// Bracket_Unknown is all ones, so (Bracket_Unknown &amp; Bracket_WBB) gives 4 and looks
        /// like a match; test for Unknown before testing bits.
        /// </summary>
        public const uint Bracket_ISOB = 0x00000002;
        public const uint Bracket_WBB = 0x00000004;
        public const uint Bracket_FEB = 0x00000008;
        public const uint Bracket_Unknown = 0xffffffff;


        // auto focus mode types //
        public const uint AFMode_ONE_SHOT = 0;
        public const uint AFMode_AI_SERVO = 1;
        public const uint AFMode_AI_FOCUS = 2;
        public const uint AFMode_MANUAL = 3;
        /// <summary>
        /// Unknown is all bits set; the real AF modes are 0 to 3.
        /// </summary>
        public const uint AFMode_Unknown = 0xffffffff;

        // evf zoom //
        public const int EvfZoom_Fit = 1;
        /// <summary>
        /// The zoom values equal their magnification (5 and 10), and Fit is 1.
        /// </summary>
        public const int EvfZoom_x5 = 5;
        public const int EvfZoom_x10 = 10;

        // evf expsim zoom //
        public const uint EvfExpSim_DISP_NONE = 0;
        public const uint EvfExpSim_DISP = 1;
        public const uint EvfExpSim_DISP_BLINK = 2;
        public const uint EvfExpSim_DISP_GRAYOUT = 3;


        // evf drive lens//
        public const uint EvfDriveLens_Near1 = 0x0001;
        /// <summary>
        /// Each Far value is the matching Near value with bit 15 set, e.g. Far2 0x8002 = 0x8000 |
        /// Near2 0x0002. The low bits give the step and bit 15 the direction.
        /// </summary>
        public const uint EvfDriveLens_Near2 = 0x0002;
        public const uint EvfDriveLens_Near3 = 0x0003;
        public const uint EvfDriveLens_Far1 = 0x8001;
        public const uint EvfDriveLens_Far2 = 0x8002;
        public const uint EvfDriveLens_Far3 = 0x8003;

        // aspect

        public const int Aspect_None = 0;
        /// <summary>
        /// Aspect values 0 to 6 are a separate numbering from the ASPECT_RATIO_EX values below,
        /// where 16x9 is 7. The two sets must not be mixed.
        /// </summary>
        public const int Aspect_6x6 = 1;
        public const int Aspect_3x4 = 2;
        public const int Aspect_4x5 = 3;
        public const int Aspect_6x7 = 4;
        public const int Aspect_5x6 = 5;
        public const int Aspect_5x7 = 6;

        // shooting aspect ratios for R //

        public const int ASPECT_RATIO_EX_3x2 = 0;
        public const int ASPECT_RATIO_EX_1x1 = 1;
        public const int ASPECT_RATIO_EX_4x3 = 2;
        public const int ASPECT_RATIO_EX_16x9 = 7;

        // evf output device //
        public const uint EvfOutputDevice_TFT = 1;
        /// <summary>
        /// TFT, PC and MOBILE are distinct single bits (1, 2, 4), so a combined output value is
        /// formed with |, e.g. TFT | PC = 3.
        /// </summary>
        public const uint EvfOutputDevice_PC = 2;
        public const uint EvfOutputDevice_MOBILE = 4;
        /// <summary>
        /// Bit 31 sits apart from the device bits, so it can be OR-ed onto any combination of them
        /// without overlap.
        /// </summary>
        public const uint EvfOutputDevice_LV_ENABLE = 0x80000000;//bit31

        public const uint EvfHistogramStatus_Hide = 0;
        public const uint EvfHistogramStatus_Normal = 1;
        public const uint EvfHistogramStatus_Grayout = 2;

        public const int EdsCameraCommand_ReleaseSwitch_OFF = 0;
        /// <summary>
        /// SW2 is 3, which includes SW1's bit 1. NonAF (0x10000) and NonIS (0x20000) lie above bit
        /// 16, and NonAFIS 0x30000 is exactly NonAF | NonIS. OR-ing one of them onto SW2 gives, for
        /// example, 0x10003.
        /// </summary>
        public const int EdsCameraCommand_ReleaseSwitch_SW1 = 1;
        public const int EdsCameraCommand_ReleaseSwitch_SW2 = 3;
        public const int EdsCameraCommand_ReleaseSwitch_NonAF = 65536;
        public const int EdsCameraCommand_ReleaseSwitch_NonIS = 131072;
        public const int EdsCameraCommand_ReleaseSwitch_NonAFIS = 196608;


        //liveview af mode
        public const int Evf_AFMode_Quick = 0;
        public const int Evf_AFMode_Live = 1;
        public const int Evf_AFMode_LiveFace = 2;
        public const int Evf_AFMode_LiveMulti = 3;

        //live view type
        public const int Evf_ViewType_Still = 0;
        public const int Evf_ViewType_ExposureSimulation = 1;
        public const int Evf_ViewType_Movie = 2;

        //Camera heat status
        public const int Evf_TempStatus_Normal = 0; //hot status Normal
        /// <summary>
        /// Heat status values are 0, 1, 3 and 5 with gaps at 2 and 4, so treating any value above
        /// Warning as "stop" would also catch the still-warning code 5.
        /// </summary>
        public const int Evf_TempStatus_Warning = 1;	//hot status Warning
        public const int Evf_TempStatus_LvStop = 3;		//hot status Stop Liveview
        public const int Evf_TempStatus_Still_Warning = 5;		//hot status Warning during correction AF

        //builtin strobo mode
        public const int BuiltinStrobo_NormalFiring = 0;	//flash setting other than below
        public const int BuiltinStrobo_EasyWireless = 1;	//Easy wireless flash setting
        public const int BuiltinStrobo_CustomWireless = 2;	//Custom wireless flash setting

        /* bracket type*/
        public const uint AEBracketType_None = 0;
        /// <summary>
        /// AE bracket types are plain counters 0 to 2, not bits.
        /// </summary>
        public const uint AEBracketType_Minus = 1;
        public const uint AEBracketType_Puls = 2;

        /*settingnoise reduction for hisiso camera*/
        public const uint HIISOSettingNR_None = 0;		//High ISO Speed NR : None
        /// <summary>
        /// Noise reduction levels rise 0 to 3 in strength; MultiShot is 4, after Strong.
        /// </summary>
        public const uint HIISOSettingNR_Weak = 1;	//High ISO Speed NR : Weak
        public const uint HIISOSettingNR_Normal = 2;	//High ISO Speed NR : Normal
        public const uint HIISOSettingNR_Strong = 3;	//High ISO Speed NR : Strong
        public const uint HIISOSettingNR_MultiShot = 4;

        /*mirror up setting (PropID_MirrorUpSetting)*/
        public const uint MirrorUpSetting_Disable = 0;
        public const uint MirrorUpSetting_Enable = 1;



        /*------------------------------------------------------------
            Event ID's
        -------------------------------------------------------------*/
        //for Property Event
        public const uint PropertyEvent_All = 0x00000100;
        /// <summary>
        /// Each event group shares the high byte of its _All value: property events 0x1xx, object
        /// events 0x2xx, state events 0x3xx. (id &amp; 0xFF00) therefore names the group, e.g.
        /// ObjectEvent_VolumeAdded 0x20C &amp; 0xFF00 = 0x200.
        /// </summary>
        public const uint PropertyEvent_PropertyChanged = 0x00000101;
        public const uint PropertyEvent_PropertyDescChanged = 0x00000102;

        //for Object Event
        public const uint ObjectEvent_All = 0x00000200;
        public const uint ObjectEvent_VolumeInfoChanged = 0x00000201;
        public const uint ObjectEvent_VolumeUpdateItems = 0x00000202;
        public const uint ObjectEvent_FolderUpdateItems = 0x00000203;
        public const uint ObjectEvent_DirItemCreated = 0x00000204;
        public const uint ObjectEvent_DirItemRemoved = 0x00000205;
        public const uint ObjectEvent_DirItemInfoChanged = 0x00000206;
        public const uint ObjectEvent_DirItemContentChanged = 0x00000207;
        public const uint ObjectEvent_DirItemRequestTransfer = 0x00000208;
        public const uint ObjectEvent_DirItemRequestTransferDT = 0x00000209;
        public const uint ObjectEvent_DirItemCancelTransferDT = 0x0000020a;
        /// <summary>
        /// 0x20B is not declared, so object events jump from 0x20A to 0x20C.
        /// </summary>
        public const uint ObjectEvent_VolumeAdded = 0x0000020c;
        public const uint ObjectEvent_VolumeRemoved = 0x0000020d;
        public const uint ObjectEvent_CtgInfoCheckCompleted = 0x0000020e;

        //for State Event
        public const uint StateEvent_All = 0x00000300;
        public const uint StateEvent_Shutdown = 0x00000301;
        public const uint StateEvent_JobStatusChanged = 0x00000302;
        public const uint StateEvent_WillSoonShutDown = 0x00000303;
        public const uint StateEvent_ShutDownTimerUpdate = 0x00000304;
        public const uint StateEvent_CaptureError = 0x00000305;
        public const uint StateEvent_InternalError = 0x00000306;
        /// <summary>
        /// State events are contiguous up to 0x306, then jump to 0x310 and 0x31A to 0x31D.
        /// </summary>
        public const uint StateEvent_BulbExposureTime = 0x00000310;
        public const uint StateEvent_RecordingTime = 0x0000031a;
        public const uint StateEvent_DispInfoChanged = 0x0000031b;
        public const uint StateEvent_GpsLogOutPutProgress = 0x0000031c;
        public const uint StateEvent_GpsLogOutPutComplete = 0x0000031d;



        /* Maximum length of null-terminated strings for file names (bytes)  */
        public const int EDS_MAX_NAME = 256;
        /* Transfer block size */
        public const int EDS_TRANSFER_BLOCK_SIZE = 512;

        /*----------------------------------------------------------------------------
            Error IDs:Common error
        ------------------------------------------------------------------------------*/

        /*////////////////////////////////////////////////////////////////////////////*/
        /* Masks and constants to access particular parts of an error code            */
        /*////////////////////////////////////////////////////////////////////////////*/
        public const uint EDS_ISSPECIFIC_MASK = 0x80000000;

        /// <summary>
        /// Together with EDS_ISSPECIFIC_MASK above, these masks split a code into bit 31, bits 24
        /// to 30, bits 16 to 23 and bits 0 to 15. For example, EDS_ERR_DEVICE_CFN_MISMATCH
        /// 0x00010080 has 0x01 in the reserved byte and 0x0080 as its error ID.
        /// </summary>
        public const uint EDS_COMPONENTID_MASK = 0x7f000000;
        public const uint EDS_RESERVED_MASK = 0x00FF0000;
        public const uint EDS_ERRORID_MASK = 0x0000FFFF;

        /// <summary>
        /// Component IDs are 1, 2 and 3 shifted into bits 24 to 30, so (err &amp;
        /// EDS_COMPONENTID_MASK) is compared directly against these.
        /// </summary>
        public const uint EDS_CMP_ID_CLIENT_COMPONENTID = 0x01000000;
        public const uint EDS_CMP_ID_LLSDK_COMPONENTID = 0x02000000;
        public const uint EDS_CMP_ID_HLSDK_COMPONENTID = 0x03000000;

        /*////////////////////////////////////////////////////////////////////////////*/
        /* Generic error IDs                                                           */
        /*////////////////////////////////////////////////////////////////////////////*/

        /* Miscellaneous errors                                  */
        public const uint EDS_ERR_OK = 0x00000000;
        /// <summary>
        /// Success is zero. The typed readers below test err == 0, and CameraPath compares against
        /// (uint)0, so both rely on this value.
        /// </summary>
        public const uint EDS_ERR_UNIMPLEMENTED = 0x00000001;
        public const uint EDS_ERR_INTERNAL_ERROR = 0x00000002;
        public const uint EDS_ERR_MEM_ALLOC_FAILED = 0x00000003;
        public const uint EDS_ERR_MEM_FREE_FAILED = 0x00000004;
        public const uint EDS_ERR_OPERATION_CANCELLED = 0x00000005;
        public const uint EDS_ERR_INCOMPATIBLE_VERSION = 0x00000006;
        public const uint EDS_ERR_NOT_SUPPORTED = 0x00000007;
        public const uint EDS_ERR_UNEXPECTED_EXCEPTION = 0x00000008;
        public const uint EDS_ERR_PROTECTION_VIOLATION = 0x00000009;
        public const uint EDS_ERR_MISSING_SUBCOMPONENT = 0x0000000A;
        public const uint EDS_ERR_SELECTION_UNAVAILABLE = 0x0000000B;

        /* File errors                                           */
        public const uint EDS_ERR_FILE_IO_ERROR = 0x00000020;
        public const uint EDS_ERR_FILE_TOO_MANY_OPEN = 0x00000021;
        public const uint EDS_ERR_FILE_NOT_FOUND = 0x00000022;
        public const uint EDS_ERR_FILE_OPEN_ERROR = 0x00000023;
        public const uint EDS_ERR_FILE_CLOSE_ERROR = 0x00000024;
        public const uint EDS_ERR_FILE_SEEK_ERROR = 0x00000025;
        public const uint EDS_ERR_FILE_TELL_ERROR = 0x00000026;
        public const uint EDS_ERR_FILE_READ_ERROR = 0x00000027;
        public const uint EDS_ERR_FILE_WRITE_ERROR = 0x00000028;
        public const uint EDS_ERR_FILE_PERMISSION_ERROR = 0x00000029;
        public const uint EDS_ERR_FILE_DISK_FULL_ERROR = 0x0000002A;
        public const uint EDS_ERR_FILE_ALREADY_EXISTS = 0x0000002B;
        public const uint EDS_ERR_FILE_FORMAT_UNRECOGNIZED = 0x0000002C;
        public const uint EDS_ERR_FILE_DATA_CORRUPT = 0x0000002D;
        public const uint EDS_ERR_FILE_NAMING_NA = 0x0000002E;

        /* Directory errors                                      */
        public const uint EDS_ERR_DIR_NOT_FOUND = 0x00000040;
        public const uint EDS_ERR_DIR_IO_ERROR = 0x00000041;
        public const uint EDS_ERR_DIR_ENTRY_NOT_FOUND = 0x00000042;
        public const uint EDS_ERR_DIR_ENTRY_EXISTS = 0x00000043;
        public const uint EDS_ERR_DIR_NOT_EMPTY = 0x00000044;

        /* Property errors                                       */
        public const uint EDS_ERR_PROPERTIES_UNAVAILABLE = 0x00000050;
        public const uint EDS_ERR_PROPERTIES_MISMATCH = 0x00000051;
        public const uint EDS_ERR_PROPERTIES_NOT_LOADED = 0x00000053;

        /* Function Parameter errors                             */
        public const uint EDS_ERR_INVALID_PARAMETER = 0x00000060;
        /// <summary>
        /// CameraPath treats this code from EdsGetDirectoryItemInfo as the sign that the parent it
        /// climbed to is the volume rather than a folder.
        /// </summary>
        public const uint EDS_ERR_INVALID_HANDLE = 0x00000061;
        public const uint EDS_ERR_INVALID_POINTER = 0x00000062;
        public const uint EDS_ERR_INVALID_INDEX = 0x00000063;
        public const uint EDS_ERR_INVALID_LENGTH = 0x00000064;
        public const uint EDS_ERR_INVALID_FN_POINTER = 0x00000065;
        public const uint EDS_ERR_INVALID_SORT_FN = 0x00000066;

        /* Device errors                                         */
        public const uint EDS_ERR_DEVICE_NOT_FOUND = 0x00000080;
        public const uint EDS_ERR_DEVICE_BUSY = 0x00000081;
        public const uint EDS_ERR_DEVICE_INVALID = 0x00000082;
        public const uint EDS_ERR_DEVICE_EMERGENCY = 0x00000083;
        public const uint EDS_ERR_DEVICE_MEMORY_FULL = 0x00000084;
        public const uint EDS_ERR_DEVICE_INTERNAL_ERROR = 0x00000085;
        public const uint EDS_ERR_DEVICE_INVALID_PARAMETER = 0x00000086;
        public const uint EDS_ERR_DEVICE_NO_DISK = 0x00000087;
        public const uint EDS_ERR_DEVICE_DISK_ERROR = 0x00000088;
        public const uint EDS_ERR_DEVICE_CF_GATE_CHANGED = 0x00000089;
        public const uint EDS_ERR_DEVICE_DIAL_CHANGED = 0x0000008A;
        public const uint EDS_ERR_DEVICE_NOT_INSTALLED = 0x0000008B;
        public const uint EDS_ERR_DEVICE_STAY_AWAKE = 0x0000008C;
        public const uint EDS_ERR_DEVICE_NOT_RELEASED = 0x0000008D;
        /// <summary>
        /// The CFn codes carry bit 16. Masked with EDS_ERRORID_MASK, 0x00010080 becomes 0x0080, the
        /// same as EDS_ERR_DEVICE_NOT_FOUND, so they must be compared as whole codes.
        /// </summary>
        public const uint EDS_ERR_DEVICE_CFN_MISMATCH = 0X00010080;
        public const uint EDS_ERR_DEVICE_CFN_PREVIEW_SWAP = 0X00010081;

        /* Stream errors                                         */
        public const uint EDS_ERR_STREAM_IO_ERROR = 0x000000A0;
        public const uint EDS_ERR_STREAM_NOT_OPEN = 0x000000A1;
        public const uint EDS_ERR_STREAM_ALREADY_OPEN = 0x000000A2;
        public const uint EDS_ERR_STREAM_OPEN_ERROR = 0x000000A3;
        public const uint EDS_ERR_STREAM_CLOSE_ERROR = 0x000000A4;
        public const uint EDS_ERR_STREAM_SEEK_ERROR = 0x000000A5;
        public const uint EDS_ERR_STREAM_TELL_ERROR = 0x000000A6;
        public const uint EDS_ERR_STREAM_READ_ERROR = 0x000000A7;
        public const uint EDS_ERR_STREAM_WRITE_ERROR = 0x000000A8;
        public const uint EDS_ERR_STREAM_PERMISSION_ERROR = 0x000000A9;
        public const uint EDS_ERR_STREAM_COULDNT_BEGIN_THREAD = 0x000000AA;
        public const uint EDS_ERR_STREAM_BAD_OPTIONS = 0x000000AB;
        public const uint EDS_ERR_STREAM_END_OF_STREAM = 0x000000AC;

        /* Communications errors                                 */
        public const uint EDS_ERR_COMM_PORT_IS_IN_USE = 0x000000C0;
        public const uint EDS_ERR_COMM_DISCONNECTED = 0x000000C1;
        public const uint EDS_ERR_COMM_DEVICE_INCOMPATIBLE = 0x000000C2;
        public const uint EDS_ERR_COMM_BUFFER_FULL = 0x000000C3;
        public const uint EDS_ERR_COMM_USB_BUS_ERR = 0x000000C4;

        /* Lock/Unlock                                 */
        public const uint EDS_ERR_USB_DEVICE_LOCK_ERROR = 0x000000D0;
        public const uint EDS_ERR_USB_DEVICE_UNLOCK_ERROR = 0x000000D1;


        /* STI/WIA                                 */
        public const uint EDS_ERR_STI_UNKNOWN_ERROR = 0x000000E0;
        public const uint EDS_ERR_STI_INTERNAL_ERROR = 0x000000E1;
        public const uint EDS_ERR_STI_DEVICE_CREATE_ERROR = 0x000000E2;
        public const uint EDS_ERR_STI_DEVICE_RELEASE_ERROR = 0x000000E3;
        public const uint EDS_ERR_DEVICE_NOT_LAUNCHED = 0x000000E4;

        public const uint EDS_ERR_ENUM_NA = 0x000000F0;
        public const uint EDS_ERR_INVALID_FN_CALL = 0x000000F1;
        public const uint EDS_ERR_HANDLE_NOT_FOUND = 0x000000F2;
        public const uint EDS_ERR_INVALID_ID = 0x000000F3;
        public const uint EDS_ERR_WAIT_TIMEOUT_ERROR = 0x000000F4;

        /*////////////////////////////////////////////////////////////////////////////*/
        /* PTP Device error IDs                                                        */
        /*////////////////////////////////////////////////////////////////////////////*/
        public const uint EDS_ERR_SESSION_NOT_OPEN = 0x00002003;
        /// <summary>
        /// The PTP device codes occupy 0x2003 to 0x2021, outside the generic range that ends at
        /// 0xF6.
        /// </summary>
        public const uint EDS_ERR_INVALID_TRANSACTIONID = 0x00002004;
        public const uint EDS_ERR_INCOMPLETE_TRANSFER = 0x00002007;
        public const uint EDS_ERR_INVALID_STRAGEID = 0x00002008;
        public const uint EDS_ERR_DEVICEPROP_NOT_SUPPORTED = 0x0000200A;
        public const uint EDS_ERR_INVALID_OBJECTFORMATCODE = 0x0000200B;
        public const uint EDS_ERR_SELF_TEST_FAILED = 0x00002011;
        public const uint EDS_ERR_PARTIAL_DELETION = 0x00002012;
        public const uint EDS_ERR_SPECIFICATION_BY_FORMAT_UNSUPPORTED = 0x00002014;
        public const uint EDS_ERR_NO_VALID_OBJECTINFO = 0x00002015;
        public const uint EDS_ERR_INVALID_CODE_FORMAT = 0x00002016;
        public const uint EDS_ERR_UNKNOWN_VENDER_CODE = 0x00002017;
        public const uint EDS_ERR_CAPTURE_ALREADY_TERMINATED = 0x00002018;
        public const uint EDS_ERR_INVALID_PARENTOBJECT = 0x0000201A;
        public const uint EDS_ERR_INVALID_DEVICEPROP_FORMAT = 0x0000201B;
        public const uint EDS_ERR_INVALID_DEVICEPROP_VALUE = 0x0000201C;
        public const uint EDS_ERR_SESSION_ALREADY_OPEN = 0x0000201E;
        public const uint EDS_ERR_TRANSACTION_CANCELLED = 0x0000201f;
        public const uint EDS_ERR_SPECIFICATION_OF_DESTINATION_UNSUPPORTED = 0x00002020;
        public const uint EDS_ERR_NOT_CAMERA_SUPPORT_SDK_VERSION = 0x00002021;

        /// <summary>
        /// These codes use the 0xA0xx and 0xA1xx bands. The lowercase and uppercase X prefixes make
        /// no difference to the value.
        /// </summary>
        public const uint EDS_ERR_UNKNOWN_COMMAND = 0x0000A001;
        public const uint EDS_ERR_OPERATION_REFUSED = 0x0000A005;
        public const uint EDS_ERR_LENS_COVER_CLOSE = 0x0000A006;
        public const uint EDS_ERR_LOW_BATTERY = 0X0000A101;
        public const uint EDS_ERR_OBJECT_NOTREADY = 0X0000A102;
        public const uint EDS_ERR_CANNOT_MAKE_OBJECT = 0X0000A104;

        /// <summary>
        /// Take-picture failures share the 0x8Dxx band (0x8D01 to 0x8D0C), so (err &amp; 0xFF00) ==
        /// 0x8D00 identifies the group.
        /// </summary>
        public const uint EDS_ERR_TAKE_PICTURE_AF_NG = 0X00008D01;
        public const uint EDS_ERR_TAKE_PICTURE_RESERVED = 0X00008D02;
        public const uint EDS_ERR_TAKE_PICTURE_MIRROR_UP_NG = 0X00008D03;
        public const uint EDS_ERR_TAKE_PICTURE_SENSOR_CLEANING_NG = 0X00008D04;
        public const uint EDS_ERR_TAKE_PICTURE_SILENCE_NG = 0X00008D05;
        public const uint EDS_ERR_TAKE_PICTURE_NO_CARD_NG = 0X00008D06;
        public const uint EDS_ERR_TAKE_PICTURE_CARD_NG = 0X00008D07;
        public const uint EDS_ERR_TAKE_PICTURE_CARD_PROTECT_NG = 0X00008D08;
        public const uint EDS_ERR_TAKE_PICTURE_MOVIE_CROP_NG = 0X00008D09;
        public const uint EDS_ERR_TAKE_PICTURE_STROBO_CHARGE_NG = 0X00008D0A;
        public const uint EDS_ERR_TAKE_PICTURE_NO_LENS_NG = 0X00008D0B;
        public const uint EDS_ERR_TAKE_PICTURE_SPECIAL_MOVIE_MODE_NG = 0X00008D0C;

        /// <summary>
        /// The generic IDs declared above stop at 0xF5, and 0xF6 is one past it.
        /// </summary>
        public const uint EDS_WAR_GENERAL_WARINIG = 0x000000F5;
        public const uint EDS_ERR_LAST_GENERIC_ERROR_PLUS_ONE = 0x000000F6;

        /*----------------------------------------------------------------------------
           Enums
        ------------------------------------------------------------------------------*/

        public enum EdsDataType : uint { 
            /// <summary>
            /// Values come back through EdsGetPropertySize's outDataType. They are not ordered by
            /// width: Int16 = 4 lies between Int8 = 3 and UInt8 = 6, and the array types start at
            /// 0x1E. Compare members rather than ranges.
            /// </summary>
            Unknown    = 0x00000000,
            Bool       = 0x00000001,
            String     = 0x00000002,
            Int8       = 0x00000003,
            UInt8      = 0x00000006,
            Int16      = 0x00000004,
            UInt16     = 0x00000007,
            Int32      = 0x00000008,
            UInt32     = 0x00000009,
            Int64      = 0x0000000a,
            UInt64     = 0x0000000b,
            Float      = 0x0000000c,
            Double     = 0x0000000d,
            ByteBlock  = 0x0000000e,
            Rational   = 0x00000014,
            Point      = 0x00000015,
            Rect       = 0x00000016,
            Time       = 0x00000017,
            Bool_Array = 0x0000001e,
            Int8_Array = 0x0000001f,
            Int16_Array= 0x00000020,
            Int32_Array= 0x00000021,
            UInt8_Array= 0x00000022,
            UInt16_Array=0x00000023,
            UInt32_Array=0x00000024,
            Rational_Array=0x00000025,
            FocusInfo   =0x00000065,
            PictureStyleDesc =0x00000066,
        }

        /// <summary>
        /// Passed to EdsCreateFileStream and its variants. The numbering 0 to 4 matches the Win32
        /// order only by position, so cast between the two sets with care.
        /// </summary>
        public enum EdsFileCreateDisposition : uint
        {
            CreateNew           = 0,
            CreateAlways        = 1,
            OpenExisting        = 2,
            OpenAlways          = 3,
            TruncateExsisting   = 4,
        }

        /// <summary>
        /// Error is all bits set and lies outside Read, Write and ReadWrite (0 to 2).
        /// EdsVolumeInfo.Access uses this type.
        /// </summary>
        public enum EdsAccess : uint
        {
            Read=0,
            Write=1,
            ReadWrite=2,
            Error=0xFFFFFFFF,
        }

        /// <summary>
        /// Cur is 0 and Begin is 1, unlike System.IO.SeekOrigin where Begin is 0. Casting
        /// SeekOrigin.Begin (0) to this enum gives Cur and seeks relative to the current position.
        /// </summary>
        public enum EdsSeekOrigin : uint
        {
            Cur = 0,
            Begin,
            End,
        }

        /// <summary>
        /// ByDirectTransfer, ByRelease and ToDesktop are separate bits (0x1, 0x2, 0x100), so they
        /// can be combined with |.
        /// </summary>
        public enum EdsTransferOption:uint
        {
            ByDirectTransfer    = 0x00000001,
            ByRelease           = 0x00000002,
            ToDesktop           = 0x00000100,
        }

        /// <summary>
        /// FullView is 0; Thumbnail and Preview take 1 and 2 by implicit numbering. The selector
        /// goes to EdsGetImageInfo and EdsGetImage.
        /// </summary>
        public enum EdsImageSource : uint {
           FullView  =0,
           Thumbnail,
           Preview,
        }

        /// <summary>
        /// Output formats for EdsGetImage and EdsSaveImage. Values 2 to 6 are not declared.
        /// </summary>
        public enum EdsTargetImageType:uint
        {
            Unknown = 0x00000000,
            Jpeg    = 0x00000001,
            TIFF    = 0x00000007,
            TIFF16  = 0x00000008,
            RGB     = 0x00000009,
            RGB16   = 0x0000000A,
            BGR     = 0x0000000B,
        }

        /// <summary>
        /// Same numbers as the int ImageFormat_ constants above, but typed uint. There is no member
        /// for 7.
        /// </summary>
        public enum EdsImageType : uint{
            Unknown = 0x00000000,
            Jpeg    = 0x00000001,
            CRW     = 0x00000002,
            RAW     = 0x00000004,
            CR2     = 0x00000006,
        };

        /// <summary>
        /// NoAvailList is 3, which numerically equals Read | Write (1 | 2). Testing bits on this
        /// value cannot tell the two apart.
        /// </summary>
        public enum EdsPropDescAccess:uint
        {
            None        = 0x00000000,
            Read        = 0x00000001,
            Write       = 0x00000002,
            NoAvailList = 0x00000003,
        }

        /// <summary>
        /// Chosen when registering EdsSetProgressCallback: 0 turns reports off, 1 and 2 select the
        /// reporting style.
        /// </summary>
        public enum EdsProgressOption:uint
        {
            NoReport    = 0,
            Done        = 1,
            Periodically= 2,
        }

        public enum EdsMovieMode : uint
        {
            MovieMode_Standard  = 0x00000000,
            MovieMode_Crop      = 0x00000008,
            MovieMode_Zoom      = 0x0000000C,
        }

        /// <summary>
        /// Values are the codes found in EdsDirectoryItemInfo.format. Many are 16-bit numbers in
        /// the 0x3000 and 0xB000 bands, not small counters.
        /// </summary>
        public enum EdsObjectFormat : uint
        {
            Unknown     = 0,
            CRW         = 0xb101,
            Jpeg        = 0x3801,
            CR2         = 0xb103,
            AVI         = 0x300a,
            WAV         = 0x3008,
            DPOF        = 0x3006,
            MOVwithTHM  = 0xb104,
            MOVwithoutTHM  = 0xb105,
            Music          = 0xb401,
        }

        

        /// <summary>
        /// Attributes combine by OR, e.g. ReadOnly | Hidden = 3. Normal is 0, and HasFlag(Normal)
        /// is true for any value because every value contains zero bits.
        /// </summary>
        [FlagsAttribute]
        public enum EdsFileAttribute:uint
        {
            Normal      = 0,
            ReadOnly    = 1,
            Hidden      = 2,
            System      = 4,
            Archive     = 0x20,
        }

        /// <summary>
        /// checkJpegPlusRaw tests only the low 16 bits of these values. IMAGE_LF 0x13FF0F and
        /// IMAGE_RAW 0x64FF0F both end in 0xFF0F and give false, while IMAGE_RLF 0x640013 ends in
        /// 0x0013 and gives true.
        /// </summary>
        public enum ImageQualityEnum : uint
        {
            IMAGE_LF = 0x13ff0f,
            IMAGE_MF = 0x113ff0f,
            IMAGE_SF = 0x213ff0f,
            IMAGE_S1F = 0xe13ff0f,
            IMAGE_S2F = 0xf13ff0f,
            IMAGE_S3F = 0x1013ff0f,
            IMAGE_LN = 0x12ff0f,
            IMAGE_MN = 0x112ff0f,
            IMAGE_SN = 0x212ff0f,
            IMAGE_S1N = 0xe12ff0f,
            IMAGE_L = 0x10ff0f,
            IMAGE_M1 = 0x510ff0f,
            IMAGE_M2 = 0x610ff0f,
            IMAGE_S = 0x210ff0f,
            IMAGE_RAW = 0x64ff0f,
            IMAGE_SRAW = 0x264ff0f,
            IMAGE_MRAW = 0x164ff0f,
            IMAGE_RLF = 0x640013,
            IMAGE_RMF = 0x640113,
            IMAGE_RSF = 0x640213,
            IMAGE_RS1F = 0x640e13,
            IMAGE_RS2F = 0x640f13,
            IMAGE_RS3F = 0x641013,
            IMAGE_RLN = 0x640012,
            IMAGE_RMN = 0x640112,
            IMAGE_RSN = 0x640212,
            IMAGE_RS1N = 0x640e12,
            IMAGE_RL = 0x640010,
            IMAGE_RM1 = 0x640510,
            IMAGE_RM2 = 0x640610,
            IMAGE_RS = 0x640210,
            IMAGE_SRL = 0x2640010,
            IMAGE_SRM1 = 0x2640510,
            IMAGE_SRM2 = 0x2640610,
            IMAGE_SRS = 0x2640210,
            IMAGE_SRLF = 0x2640013,
            IMAGE_SRMF = 0x2640113,
            IMAGE_SRSF = 0x2640213,
            IMAGE_SRS1F = 0x2640e13,
            IMAGE_SRS2F = 0x2640f13,
            IMAGE_SRS3F = 0x2641013,
            IMAGE_SRLN = 0x2640012,
            IMAGE_SRMN = 0x2640112,
            IMAGE_SRSN = 0x2640212,
            IMAGE_SRS1N = 0x2640e12,
            IMAGE_MRLF = 0x1640013,
            IMAGE_MRMF = 0x1640113,
            IMAGE_MRSF = 0x1640213,
            IMAGE_MRS1F = 0x1640e13,
            IMAGE_MRS2F = 0x1640f13,
            IMAGE_MRS3F = 0x1641013,
            IMAGE_MRLN = 0x1640012,
            IMAGE_MRMN = 0x1640112,
            IMAGE_MRSN = 0x1640212,
            IMAGE_MRS1N = 0x1640e12,
            IMAGE_MRL = 0x1640010,
            IMAGE_MRM1 = 0x1640510,
            IMAGE_MRM2 = 0x1640610,
            IMAGE_MRS = 0x1640210,
       
            /// <summary>
            /// All bits set. Its low 16 bits are 0xFFFF, not 0xFF0F, so checkJpegPlusRaw returns
            /// true for it.
            /// </summary>
            IMAGE_UNKNOWN = 0xFFFFFFFF,
        }


        public enum ImageQualityForLegacy : uint
        {
            /// <summary>
            /// None of these legacy values ends in 0xFF0F. For example, LJ 0x1F000F ends in 0x000F
            /// and LR 0x240000 ends in 0x0000, so checkJpegPlusRaw returns true for every member
            /// here.
            /// </summary>
            kEdsImageQualityForLegacy_LJ = 0x1F000F,      //L                      
            kEdsImageQualityForLegacy_M1J = 0x51F000F,    //M1                     
            kEdsImageQualityForLegacy_M2J = 0x61F000F,    //M2                     
            kEdsImageQualityForLegacy_SJ = 0x21F000F,     //S                      
            kEdsImageQualityForLegacy_LJF = 0x130000,     //L F                    
            kEdsImageQualityForLegacy_LJN = 0x120000,     //L N                    
            kEdsImageQualityForLegacy_MJF = 0x1130000,    //M F                    
            kEdsImageQualityForLegacy_MJN = 0x1120000,    //M N                    
            kEdsImageQualityForLegacy_SJF = 0x2130000,    //S F                    
            kEdsImageQualityForLegacy_SJN = 0x2120000,    //S N                    
            kEdsImageQualityForLegacy_LR = 0x240000,      //RAW                    
            kEdsImageQualityForLegacy_LRLJF = 0x240013,   //RAW + L F              
            kEdsImageQualityForLegacy_LRLJN = 0x240012,   //RAW + L N              
            kEdsImageQualityForLegacy_LRMJF = 0x240113,   //RAW + M F              
            kEdsImageQualityForLegacy_LRMJN = 0x240112,   //RAW + M N              
            kEdsImageQualityForLegacy_LRSJF = 0x240213,   //RAW + S F              
            kEdsImageQualityForLegacy_LRSJN = 0x240212,   //RAW + S N              
            kEdsImageQualityForLegacy_LR2 = 0x2F000F,     //C RAW                  
            kEdsImageQualityForLegacy_LR2LJ = 0x2F001F,   //C RAW + L J            
            kEdsImageQualityForLegacy_LR2M1J = 0x2F051F,  //C RAW + M1 J           
            kEdsImageQualityForLegacy_LR2M2J = 0x2F061F,  //C RAW + M2 J           
            kEdsImageQualityForLegacy_LR2SJ = 0x2F021F,   //C RAW + S J            
            kEdsImageQualityForLegacy_Unknown = 0xFFFFFFFF,
        };
        #endregion

        #region structures

        /// <summary>
        /// The struct's default CharSet is Ansi, so each ByValTStr field is a fixed 256-byte buffer
        /// and the whole struct marshals to 520 bytes (256 + 256 + 4 + 4). Names longer than 255
        /// bytes are cut at the buffer end. EdsGetDeviceInfo fills this struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct EdsDeviceInfo
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szPortName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szDeviceDescription;

            public UInt32 DeviceSubType;
            public UInt32 reserved;
          
        }

        /// <summary>
        /// Marshals to 276 bytes: four 4-byte fields, the 256-byte ANSI name at offset 16 and the
        /// format code at offset 272. isFolder is an int, not a bool, so test it against zero.
        /// CameraPath reads szFileName from this struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct EdsDirectoryItemInfo
        {
            public uint Size;
            public int isFolder;
            public uint GroupID;
            public uint Option;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szFileName;

            public EdsObjectFormat format;
        }

        /// <summary>
        /// With three Int32 fields Pack = 2 adds no padding, so the struct is 12 bytes either way.
        /// It is passed by value to EdsSetCapacity.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        public struct EdsCapacity
        {
            public Int32 NumberOfFreeClusters;
            public Int32 BytesPerSector;
            public Int32 Reset;
        }

        /// <summary>
        /// The two 4-byte enums put MaxCapacity exactly at offset 8, so no padding precedes the
        /// UInt64 fields and the label buffer starts at offset 24. CameraPath rewrites
        /// szVolumeLabel on its own copy.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct EdsVolumeInfo
        {
            public EdsStorageType StorageType;
            public EdsAccess Access;
            public UInt64 MaxCapacity;
            public UInt64 FreeSpaceInBytes;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szVolumeLabel;
        }

        /// <summary>
        /// PropDesc is a fixed 128-slot Int32 block, so EdsGetPropertyDesc always writes a 524-byte
        /// struct (12 + 512). Slots beyond the ones the camera fills are not cleared by this code.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct EdsPropertyDesc
        {
            public Int32 Form;
            public UInt32 Access;
            public Int32 NumElements;
            
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public Int32[] PropDesc;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct EdsPoint
        {
            public Int32 x;
            public Int32 y;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct EdsSize
        {
            public Int32 width;
            public Int32 height;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct EdsRect
        {
            public Int32 x;
            public Int32 y;
            public Int32 width;
            public Int32 height;
        }

        /// <summary>
        /// The numerator is signed and the denominator unsigned, so a negative value carries its
        /// sign in Numerator.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct EdsRational
        {
            public Int32 Numerator;
            public UInt32 Denominator;
        }

        /// <summary>
        /// The EdsRect is embedded inline, so each focus point is 32 bytes: three UInt32 fields, 16
        /// bytes of rect and the trailing reserved field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct EdsFocusPoint
        {
            public UInt32 valid;
            public UInt32 selected;
            public UInt32 justFocus;
            public EdsRect rect;
            public UInt32 reserved;
        }

        /// <summary>
        /// Marshals to 4120 bytes: a 16-byte rect, a 4-byte count, 128 points of 32 bytes each and
        /// the final 4-byte mode. The typed EdsGetPropertyData overload allocates exactly
        /// Marshal.SizeOf of this struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct EdsFocusInfo
        {
            public EdsRect imageRect;
            public UInt32 pointNumber;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public EdsFocusPoint[] focusPoint;

            public UInt32 executeMode;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct EdsPictureStyleDesc
        {
            public Int32 contrast;
            public UInt32 sharpness;
            public Int32 saturation;
            public Int32 colorTone;
            public UInt32 filterEffect;
            public UInt32 toningEffect;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct EdsDispInfo_Standard
        {
            public UInt32 kind;
            public UInt32 data;
        }

        /// <summary>
        /// Passed by value to EdsSaveImage.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct EdsSaveImageSetting
        {
            public UInt32 JPEGQuality;

            /// <summary>
            /// This field has no access modifier, so it is private. Code outside the struct cannot
            /// set it, and an instance built with new keeps it at IntPtr.Zero.
            /// </summary>
            IntPtr iccProfileStream;
            
            public UInt32 reserved;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct EdsImageInfo
        {        
            public UInt32 Width;
            public UInt32 Height;
            public UInt32 NumOfComponents;        
            public UInt32 ComponentDepth;
            public EdsRect EffectiveRect;
            public UInt32 reserved1;
            public UInt32 reserved2;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct EdsFramePoint
        {
            public Int32 x; //center point x
            public Int32 y; //center point y
        }

        /// <summary>
        /// Seven Int32 fields, 28 bytes, which is the buffer size the EdsTime overload of
        /// EdsGetPropertyData allocates.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct EdsTime
        {
            public Int32 Year;

            public Int32 Month;

            public Int32 Day;

            public Int32 Hour;

            public Int32 Minute;

            public Int32 Second;
            
            public Int32 Milliseconds;
        }


        [StructLayout(LayoutKind.Sequential)]  
        public struct  DS_MusicInfo_DataSet   
        {       
            public  UInt32 registFileNum ;          ///<!  file number registered with  CAF application       
            public  UInt32 soundForm ;              ///<!  audio format   
            public  UInt32 samplingFrequency ;      ///<!  sampling frequency   
            public  UInt32 quantifyingBitNum ;      ///<!  quantifing bit length 
            public UInt32 channelNum;
            public UInt32 objectFormat;
            
        } 
        

        /// <summary>
        /// Sequential layout gives Valid at offset 0, dataSize at 4, the 32-byte ANSI caption at 8
        /// to 39 and data at 40. SizeConst = 1 means marshaling moves only one data byte, and
        /// Marshal.SizeOf is 44 (41 rounded up to 4-byte alignment). CnvUsersetData,
        /// MarshalPtrToUsersetData and ConvertMWB therefore treat the first 40 bytes as a header
        /// and move the payload themselves.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct EdsUsersetData
        {
            /// <summary>
            /// validity of custom wb and picture profiles 1 = valid
            /// </summary>
            public UInt32 Valid;
            /// <summary>
            /// Size of the custom wb and picture profiles
            /// </summary>
            public UInt32 dataSize;
            /// <summary>
            /// For future growth of ability 
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szCaption;

            /// <summary> 
            /// custom wb and picture profiles 
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public Byte[] data;
     
        }
        
        [StructLayout(LayoutKind.Sequential)]
        public struct EdsAudio
        {
            public Int32 LevelL;//peak level(-120~+12) //-128 is silent
            public Int32 LevelR;
            public Int32 PeakL;
            public Int32 PeakR;
        }
        
        /// <summary>
        /// Field for field the same layout as EdsUsersetData: a 40-byte header before data, with
        /// one data byte carried by marshaling. The helpers below accept only EdsUsersetData,
        /// though.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct EdsLensAdjustData
        {
            /// <summary>
            /// validity of custom wb and picture profiles 1 = valid
            /// </summary>
            public UInt32 Valid;
            /// <summary>
            /// Size of the custom wb and picture profiles
            /// </summary>
            public UInt32 dataSize;
            /// <summary>
            /// For future growth of ability 
             /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szCaption;

            /// <summary> 
            /// custom wb and picture profiles 
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public Byte[] data;
        }

        /// <summary>
        /// Five UInt32 fields, 20 bytes; the typed reader returns a zeroed instance when the read
        /// fails.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct EdsHDRSetting
        {
            public UInt32 HDRFunc;
            public UInt32 HDRType;
            public UInt32 Align;
            public UInt32 SaveEachImage;
            public UInt32 Repeat;
        }

#endregion

        #region Callbacks

        /// <summary>
        /// Delegates handed to the Eds*Set...Handler and EdsSetProgressCallback imports are turned
        /// into native function pointers. The caller must keep a managed reference to each delegate
        /// for as long as it stays registered, or the garbage collector can collect it while native
        /// code still calls it.
        /// </summary>
        public delegate UInt32 EdsProgressCallback(Int32 inPercent, IntPtr inContext, ref bool outCancel);
        public delegate UInt32 EdsCameraAddedHandler(IntPtr inContext);
        /// <summary>
        /// All five callbacks return a UInt32 status to the native side, and the context pointer
        /// given at registration comes back unchanged as inContext.
        /// </summary>
        public delegate UInt32 EdsPropertyEventHandler(UInt32 inEvent, UInt32 inPropertyID, UInt32 inParam, IntPtr inContext);
        public delegate UInt32 EdsObjectEventHandler(UInt32 inEvent, IntPtr inRef, IntPtr inContext);
        public delegate UInt32 EdsStateEventHandler(UInt32 inEvent, UInt32 inParameter, IntPtr inContext);

        #endregion

        #region Enums
        //--------------------------------
        // enum definition
        //--------------------------------

        /// <summary>
        /// USB storage mode for Canon USB DC protocol
        /// </summary>
        public enum EdsStorageType : uint
        { 
            /// <summary>
            /// Storage kinds are single bits (1, 2, 4), with Non as 0.
            /// </summary>
            Non  = 0x00000000,
            CF   = 0x00000001,
            SD   = 0x00000002,
            HDD   = 0x00000004,
        }

        /// <summary>
        /// Time zone
        /// </summary>
        public enum EdsTimeZone : uint
        {
            /// <summary>
            /// Members without an initializer take the previous value plus one, so SOLOMON is 3 and
            /// TEHRAN 16. MOSCOW's explicit 0x11 (17) continues that run, and SAMOA ends at 33.
            /// Inserting a member before MOSCOW would shift every implicit value before it but not
            /// MOSCOW itself.
            /// </summary>
            PROP_TIME_ZONE_NONE = 0x00000000,
            PROP_TIME_ZONE_CHATHAM = 0x00000001,
            PROP_TIME_ZONE_WELLONGTON = 0x00000002,
            PROP_TIME_ZONE_SOLOMON,
            PROP_TIME_ZONE_SYDNEY,
            PROP_TIME_ZONE_ADELAIDE,
            PROP_TIME_ZONE_TOKYO,
            PROP_TIME_ZONE_HONGKONG,
            PROP_TIME_ZONE_BANGKOK,
            PROP_TIME_ZONE_YANGON,
            PROP_TIME_ZONE_DHAKA,
            PROP_TIME_ZONE_KATHMANDU,
            PROP_TIME_ZONE_DELHI,
            PROP_TIME_ZONE_KARACHI,
            PROP_TIME_ZONE_KABUL,
            PROP_TIME_ZONE_DUBAI,
            PROP_TIME_ZONE_TEHRAN,
            PROP_TIME_ZONE_MOSCOW = 0x00000011,
            PROP_TIME_ZONE_CAIRO,
            PROP_TIME_ZONE_PARIS,
            PROP_TIME_ZONE_LONDON,
            PROP_TIME_ZONE_AZORES,
            PROP_TIME_ZONE_FERNANDO,
            PROP_TIME_ZONE_SANPAOLO,
            PROP_TIME_ZONE_NEWFOUNDLAND,
            PROP_TIME_ZONE_SANTIAGO,
            PROP_TIME_ZONE_CARACAS,
            PROP_TIME_ZONE_NEWYORK,
            PROP_TIME_ZONE_CHICAGO,
            PROP_TIME_ZONE_DENVER,
            PROP_TIME_ZONE_LOSANGELES,
            PROP_TIME_ZONE_ANCHORAGE,
            PROP_TIME_ZONE_HONOLULU,
            PROP_TIME_ZONE_SAMOA,
        }

        /// <summary>
        /// Mirrors the PropID_ constants as an enum, including their shared values:
        /// LensID/BatteryShutterCount, Rating/BatteryCalibration, MusicTitle/WFTStatus and
        /// MusicOrder/ShutterCounter. For a shared value ToString may return either name. The
        /// imports take UInt32, so members must be cast with (uint).
        /// </summary>
        public enum PROPERTYID:uint
        {
            PropID_Unknown                  = 0x0000FFFF,
            kEdsPropID_PrivateKey           = 0x01000000,
            PropID_ModelID                  = 0x01000001,
            PropID_ProductName              = 0x00000002,
            PropID_BodyID                   = 0x00000003,
            PropID_OwnerName                = 0x00000004,
            PropID_MakerName                = 0x00000005,
            PropID_DateTime                 = 0x00000006,
            PropID_FirmwareVersion          = 0x00000007,
            PropID_BatteryLevel             = 0x00000008,
            PropID_CFn                      = 0x00000009,
            PropID_PFn                      = 0x0100000A,
            PropID_SaveTo                   = 0x0000000B,

            PropID_UserWhiteBalanceData     = 0x01000201,   
            PropID_UserToneCurveData        = 0x01000202,   
            PropID_UserPictureStyleData     = 0x01000203,   

            PropID_ManualWhiteBalanceData   = 0x01000204, 

            PropID_PictureStyleLutParam     = 0x01000210,


            PropID_CurrentStorage           = 0x0000000C,
            PropID_CurrentFolder            = 0x0000000D,
            PropID_MyMenu                   = 0x0000000E,
            PropID_BatteryQuality           = 0x00000010,
            PropID_BatteryShutterCount      = 0x01000211,
            PropID_BatteryCalibration       = 0x01000212,
            PropID_BatteryName              = 0x01000213,

            PropID_Error_for_Display        = 0x01000214,
            PropID_BodyIDEx                 = 0x00000015,
            PropID_UTCTime                  = 0x01000216,
            PropID_TimeZone                 = 0x01000217,
            PropID_SummerTimeSetting        = 0x01000218,
            PropID_CanonLogGanmma           = 0x01000219,
            PropID_HDDirectoryStructure     = 0x00000020,
            PropID_WFTStatus                = 0x01000221,
            PropID_DataInputTransmission    = 0x01000250,
            PropID_QuickReviewTime          = 0x0000000F,
            PropID_ShutterCounter           = 0x01000222,
            PropID_PhotoStudioMode          = 0x01000230,
            PropID_SpecialOption            = 0x01000231,
            PropID_ImageQuality             = 0x00000100,
            PropID_JpegQuality              = 0x00000101,
            PropID_Orientation              = 0x00000102,
            PropID_ICCProfile               = 0x00000103,
            PropID_FocusInfo                = 0x00000104,
            PropID_DigitalExposure          = 0x00000105,
            PropID_WhiteBalance             = 0x00000106,
            PropID_ColorTemperature         = 0x00000107,
            PropID_WhiteBalanceShift        = 0x00000108,
            PropID_Contrast                 = 0x00000109,
            PropID_ColorSaturation          = 0x0000010A,
            PropID_ColorTone                = 0x0000010B,
            PropID_Sharpness                = 0x0000010C,
            PropID_ColorSpace               = 0x0000010D,
            PropID_ToneCurve                = 0x0000010E,
            PropID_PhotoEffect              = 0x0000010F,
            PropID_FilterEffect             = 0x00000110,
            PropID_ToningEffect             = 0x00000111,
            PropID_ParameterSet             = 0x00000112,
            PropID_ColorMatrix              = 0x00000113,
            PropID_PictureStyle             = 0x00000114,
            PropID_PictureStyleDesc         = 0x00000115,
            PropID_ETTL2Mode                = 0x00000117,
            PropID_PictureStyleCaption      = 0x00000200,
            PropID_Rating                   = 0x01000212,

            //movie
            PropID_MovieDuration            = 0x01000280,
            PropID_VideoSnapTime            = 0x01000281,
        
            //music
            PropID_MusicTitle               = 0x01000221,
            PropID_MusicOrder               = 0x01000222,

            //gps
            PropID_GPSLogNum                = 0x01000224,
            PropID_GPSDeviceActive          = 0x01000225,
            PropID_PropID_GPSLogCtrl        = 0x01000226,        
    
    
            PropID_Linear                   = 0x300,                          
            PropID_ClickWBPoint             = 0x301,                    
            PropID_WBCoeffs                 = 0x302,                    
            PropID_AtCapture_Flag           = 0x80000000,                     
            PropID_AEMode                   = 0x00000400,
            PropID_DriveMode                = 0x00000401,
            PropID_ISOSpeed                 = 0x00000402,
            PropID_MeteringMode             = 0x00000403,
            PropID_AFMode                   = 0x00000404,
            PropID_Av                       = 0x00000405,
            PropID_Tv                       = 0x00000406,
            PropID_ExposureCompensation     = 0x00000407,
            PropID_FlashCompensation        = 0x00000408,
            PropID_FocalLength              = 0x00000409,
            PropID_AvailableShots           = 0x0000040A,
            PropID_Bracket                  = 0x0000040B,
            PropID_WhiteBalanceBracket      = 0x0000040C,
            PropID_LensName                 = 0x0000040D,
            PropID_AEBracket                = 0x0000040E,
            PropID_FEBracket                = 0x0000040F,
            PropID_ISOBracket               = 0x00000410,
            PropID_NoiseReduction           = 0x00000411,
            PropID_FlashOn                  = 0x00000412,
            PropID_RedEye                   = 0x00000413,
            PropID_FlashMode                = 0x00000414,
            PropID_TempStatus               = 0x01000415,
            PropID_LensStatus               = 0x00000416,
            PropID_Artist                   = 0x00000418,
            PropID_Copyright                = 0x00000419,
            PropID_BracetValue              = 0x0000041A,
            PropID_ProgramShift             = 0x0000041B,
            PropID_Brightness               = 0x0100041C,
            PropID_LensAdjustParams         = 0x0100041D,
            PropID_EFCompensation           = 0x0000041E,
            PropID_AloMode                  = 0x0100041F,
            PropID_FlashChargingState       = 0x01000420,
            PropID_MirrorLockUpState        = 0x01000421,
            PropID_FixedMovie               = 0x01000422,
            PropID_MovieParam               = 0x01000423,
            PropID_OneshotRawOn             = 0x01000424,
            PropID_AEModeMovie              = 0x01000425,
            PropID_Aspect                   = 0x01000431,
            PropID_StroboDispState          = 0x01000432,
            PropID_ContinuousAFMode         = 0x01000433,
            PropID_BuiltinStroboMode        = 0x01000434,
            PropID_MovieSoundRecord         = 0x01000427,
            PropID_MovieRecVolume           = 0x01000428,
            PropID_WindCut                  = 0x01000429,
            PropID_AEModeSelect             = 0x00000436,
            PropID_AEModeCustom             = 0x01000437,
            PropID_MirrorUpSetting          = 0x01000438,
            PropID_HilightTonePriority      = 0x01000439,
            PropID_AFSelectFocusArea        = 0x0100043A,
            PropID_HDRSetting               = 0x0100043B,
            PropID_AEBracketType            = 0x0100043C,
            PropID_HiIsoSettingNoiseReduction = 0x0100043D,
            PropID_MovieServoAf             = 0x0100043E,
            PropID_Attenuator               = 0x0100043F,

            PropID_LensID                    = 0x01000211,

            PropID_Evf_OutputDevice         = 0x00000500,
            PropID_Evf_Mode                 = 0x00000501,
            PropID_Evf_WhiteBalance         = 0x00000502,
            PropID_Evf_ColorTemperature     = 0x00000503,
            PropID_Evf_DepthOfFieldPreview  = 0x00000504,
            PropID_Evf_Sharpness            = 0x01000505,
            PropID_Evf_ClickWBCoeffs        = 0x01000506,
            PropID_Evf_Zoom                 = 0x00000507,
            PropID_Evf_ZoomPosition         = 0x00000508,
            PropID_Evf_FocusAid             = 0x00000509,
            PropID_Evf_Histogram            = 0x0000050A,
            PropID_Evf_ImagePosition        = 0x0000050B,
            PropID_Evf_HistogramStatus      = 0x0000050C,
            PropID_Evf_ExposureSimMode      = 0x0100050D,
            PropID_Evf_AFMode               = 0x0000050E,
            PropID_Record                   = 0x00000510,
            PropID_Evf_LiveFocusInfo        = 0x01000511,
            PropID_Evf_MovieSize            = 0x01000512,
            PropID_Evf_ViewType             = 0x01000513,
            PropID_Evf_MirrorDownStatus     = 0x01000514,
            PropID_Evf_HistogramY           = 0x00000515,
            PropID_Evf_HistogramR           = 0x00000516,
            PropID_Evf_HistogramG           = 0x00000517,
            PropID_Evf_HistogramB           = 0x00000518,
            PropID_Evf_ImageSize            = 0x00000540,
            PropID_Evf_ZoomRect             = 0x00000541,
            PropID_Evf_MovieMode            = 0x01000542,
            PropID_Evf_Audio                = 0x01000543,
            PropID_Evf_RollingPitching      = 0x01000544,
            PropID_Evf_ImageClipRect        = 0x00000545,
  
            PropID_GPSVersionID             = 0x00000800,

            PropID_GPSLatitudeRef           = 0x00000801,

            PropID_GPSLatitude              = 0x00000802,

            PropID_GPSLongitudeRef          = 0x00000803,

            PropID_GPSLongitude             = 0x00000804,

            PropID_GPSAltitudeRef           = 0x00000805,

            PropID_GPSAltitude              = 0x00000806,

            PropID_GPSTimeStamp             = 0x00000807,

            PropID_GPSSatellites            = 0x00000808,
    
            PropID_GPSMapDatum              = 0x00000812,

            PropID_GPSDateStamp             = 0x0000081D,
            
            PropID_StroboSetting            = 0x01000515,
            PropID_StroboWirelessSetting    = 0x01000516,
            PropID_StroboFiring             = 0x01000517,
            PropID_NextObject               = 0x01000040,
            PropID_CaptureFileNumber        = 0x01000041,
            PropID_MACAddress               = 0x00000060,
            PropID_WebServiceSpec           = 0x00000061,
            PropID_WebServiceData           = 0x00000062,
            PropID_RootCertificateSpec      = 0x00000063,
            PropID_RootCertificateData      = 0x00000064,
            PropID_DeviceUUID               = 0x00000065,
        }

        /// <summary>
        /// CameraPosition structure expanded
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct EdsCameraPos
        {
            /// <summary>
            /// Four Int32 fields, 16 bytes.
            /// </summary>
            public int status;
            public int position;
            public int rolling;
            public int pitching;
        }

        public enum EdsDispInfoID : uint
        {
            /// <summary>
            /// Passed as the raw UInt32 DispInfoID to EdsGetDispInfoSize and EdsGetDispInfoData.
            /// COWNTDOWN is spelled as it stands.
            /// </summary>
            STATE   = 0x00000000,
            TV      = 0x00000001,
            AV      = 0x00000002,
            ISO     = 0x00000003,		
            STRING  = 0x00000004,
            MESCOMP = 0x00000005,
            COMPDOT = 0x00000006,
            COWNTDOWN = 0x00000007,
            AEB = 0x00000008,
        }


        public enum EdsDispInfoStatus : uint{
            LOCKOFF              = 0x00000000,
            STANDBY              = 0x00000001,
            METERING_AE          = 0x00000002,
            METERING_AETIMER     = 0x00000003,
            RELEASE              = 0x00000004,
            BULB_START           = 0x00000005,
            BULBING              = 0x00000006,
            SELF_COUNTDOWN       = 0x00000007,
            MIRROR_UP            = 0x00000008,
            AEMODE_SETTING       = 0x00000009,
            AFMODE_SETTING       = 0x0000000A,
            DRIVEMODE_SETTING    = 0x0000000B,
            METERINGMODE_SETTING = 0x0000000C,
            STCOMP_SETTING       = 0x0000000D,
            AFFRAME_SETTING      = 0x0000000E,
            ISO_SETTING          = 0x0000000F,
            AEB_SETTING          = 0x00000010,
            WBMODE_SETTING       = 0x00000011,
            IMAGE_SETTING        = 0x00000012,
            COMP_SETTING         = 0x00000013,
            TVAV_SETTING         = 0x00000014,
            GUI                  = 0x00000015,
            SYSTEM_ERROR         = 0x00000016,
            BC_ERROR             = 0x00000017,
            SENSOR_CLEANING      = 0x00000018,
            CARD_ACCESS          = 0x00000019       
        }

        public enum EdsDispInfoKind : uint{
            OFF        = 0x00000000,
            ON         = 0x00000001,
            BLINK      = 0x00000002,
            EMPHASIZE  = 0x00000003,
        }

        public enum EdsDispInfoString : uint{
            NONE        = 0x00000000,
            BUSY        = 0x00000001,
            STBUSY		= 0x00000002,
            FEL			= 0x00000003,
            CARD_FULL	= 0x00000004,
            PC_FULL		= 0x00000005,
            NUM_FULL	= 0x00000006,
            CARD_ERR	= 0x00000007,
            NO_CARD		= 0x00000008,
            SENSOR_CLEAN= 0x00000009,
            HOLD		= 0x0000000A,
        }

        public enum EdsDispInfoType :uint
        {
            /// <summary>
            /// EdsGetDispInfoSize reports one of these types, and the same value is then passed
            /// back to EdsGetDispInfoData together with the reported size.
            /// </summary>
            Int32    = 0x00000000,
            Standard = 0x00000001,
            Unknown  = 0xffffffff,
        }
#endregion

        #region dll imports

        // function declaration //
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsInitializeSDK")]
        public static extern UInt32 EdsInitializeSDK();

        /// <summary>
        /// Every import here returns an EDS_ERR_ code as UInt32, with EDS_ERR_OK (0) for success.
        /// None of them throws on a camera error, so each return has to be checked by the caller.
        /// </summary>
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsTerminateSDK")]
        public static extern UInt32 EdsTerminateSDK();

        /// <summary>
        /// EdsRetain and EdsRelease adjust a reference count. CameraPath releases each parent ref
        /// it gets from EdsGetParent, but never the handle it was given.
        /// </summary>
        [DllImport(Folder + "EDSDK.dll",EntryPoint="EdsRetain")]
        public static extern UInt32 EdsRetain(IntPtr inRef);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsRelease")]
        public static extern UInt32 EdsRelease(IntPtr inRef);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsGetChildCount")]
        public static extern UInt32 EdsGetChildCount(IntPtr inRef, out Int32 outCount);

        /// <summary>
        /// inIndex runs from 0 to the count from EdsGetChildCount minus one, and each child ref
        /// returned is a new reference for the caller to release.
        /// </summary>
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsGetChildAtIndex")]
        public static extern UInt32 EdsGetChildAtIndex(IntPtr inRef, Int32 inIndex, out IntPtr outRef);

        /// <summary>
        /// CameraPath calls this repeatedly to climb from a file to its volume.
        /// </summary>
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsGetParent")]
        public static extern UInt32 EdsGetParent(IntPtr inRef, out IntPtr outParentRef);

        /// <summary>
        /// The Int32[] and Byte[] overloads below use this to size their buffers, always passing 0
        /// as inParam.
        /// </summary>
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsGetPropertySize")]
        public static extern UInt32 EdsGetPropertySize(IntPtr inRef, UInt32 inPropertyID, Int32 inParam, out EdsDataType outDataType, out Int32 outSize);

        /// <summary>
        /// Raw form used by every typed overload: the caller allocates inPropertySize bytes at
        /// outPropertyData and reads them after the call.
        /// </summary>
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsGetPropertyData")]
        public static extern UInt32 EdsGetPropertyData(IntPtr inRef, UInt32 inPropertyID, Int32 inParam, Int32 inPropertySize, IntPtr outPropertyData);

        /// <summary>
        /// AsAny chooses the marshaling from the runtime type of inPropertyData: arrays as a
        /// pointer to their elements, formatted structs as a pointer to their marshaled bytes,
        /// strings as characters. inPropertySize has to match the bytes that result, e.g. 56 for a
        /// 56-byte array.
        /// </summary>
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsSetPropertyData")]
        public static extern UInt32 EdsSetPropertyData(IntPtr inRef, UInt32 inPropertyID, Int32 inParam, Int32 inPropertySize, [In, MarshalAs( UnmanagedType.AsAny )] Object inPropertyData);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsGetPropertyDesc")]
        public static extern UInt32 EdsGetPropertyDesc(IntPtr inRef, UInt32 inPropertyID, out EdsPropertyDesc outPropertyDesc);

        /// <summary>
        /// Returns a list ref whose children are camera refs, reached through EdsGetChildCount and
        /// EdsGetChildAtIndex.
        /// </summary>
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsGetCameraList")]
        public static extern UInt32 EdsGetCameraList(out IntPtr outCameraListRef);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsGetDeviceInfo")]
        public static extern UInt32 EdsGetDeviceInfo(IntPtr inCameraRef, out EdsDeviceInfo outDeviceInfo);

        /// <summary>
        /// Opening and closing a session take the same camera ref, so the pair should be matched
        /// per camera.
        /// </summary>
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsOpenSession")]
        public static extern UInt32 EdsOpenSession(IntPtr inCameraRef);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsCloseSession")]
        public static extern UInt32 EdsCloseSession(IntPtr inCameraRef);

        /// <summary>
        /// inCommand takes a CameraCommand_ value. The meaning of inParam depends on the command.
        /// </summary>
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsSendCommand")]
        public static extern UInt32 EdsSendCommand(IntPtr inCameraRef, UInt32 inCommand, Int32 inParam);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsSendStatusCommand")]
        public static extern UInt32 EdsSendStatusCommand(IntPtr inCameraRef, UInt32 inCameraState, Int32 inParam);

        /// <summary>
        /// EdsCapacity goes by value here, as its 12 bytes.
        /// </summary>
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsSetCapacity")]
        public static extern UInt32 EdsSetCapacity(IntPtr inCameraRef, EdsCapacity inCapacity);

        /// <summary>
        /// CameraPath uses this on the topmost parent to read its label.
        /// </summary>
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsGetVolumeInfo")]
        public static extern UInt32 EdsGetVolumeInfo(IntPtr inVolumeRef, out EdsVolumeInfo outVolumeInfo);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsFormatVolume")]
        public static extern UInt32 EdsFormatVolume(IntPtr inVolumeRef);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsGetDirectoryItemInfo")]
        public static extern UInt32 EdsGetDirectoryItemInfo(IntPtr inDirItemRef, out EdsDirectoryItemInfo outDirItemInfo);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsDeleteDirectoryItem")]
        public static extern UInt32 EdsDeleteDirectoryItem(IntPtr inDirItemRef);

        /// <summary>
        /// inReadSize bytes are written into the stream ref outStream, which the caller creates
        /// first with one of the EdsCreate*Stream imports.
        /// </summary>
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsDownload")]
        public static extern UInt32 EdsDownload(IntPtr inDirItemRef, UInt32 inReadSize, IntPtr outStream);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsDownloadCancel")]
        public static extern UInt32 EdsDownloadCancel(IntPtr inDirItemRef);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsDownloadComplete")]
        public static extern UInt32 EdsDownloadComplete(IntPtr inDirItemRef);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsDownloadThumbnail")]
        public static extern UInt32 EdsDownloadThumbnail(IntPtr inDirItemRef, IntPtr outStream);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsGetAttribute")]
        public static extern UInt32 EdsGetAttribute(IntPtr inDirItemRef, out EdsFileAttribute outFileAttribute);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsSetAttribute")]
        public static extern UInt32 EdsSetAttribute(IntPtr inDirItemRef, EdsFileAttribute inFileAttribute);

        /// <summary>
        /// The string goes with the DllImport default CharSet, Ansi, so characters outside the
        /// active code page are not passed exactly. The Ex variant below takes a raw pointer the
        /// caller prepares instead.
        /// </summary>
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsCreateFileStream")]
        public static extern UInt32 EdsCreateFileStream(string inFileName, EdsFileCreateDisposition inCreateDisposition, EdsAccess inDesiredAccess, out IntPtr outStream);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsCreateFileStreamEx")]
        public static extern UInt32 EdsCreateFileStreamEx(IntPtr inFileName, EdsFileCreateDisposition inCreateDisposition, EdsAccess inDesiredAccess, out IntPtr outStream);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsCreateMemoryStream")]
        public static extern UInt32 EdsCreateMemoryStream(UInt32 inBufferSize, out IntPtr outStream);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsCreateStreamEx")]
        public static extern UInt32 EdsCreateStreamEx(string inFileName, EdsFileCreateDisposition inCreateDisposition, EdsAccess inDesiredAccess, out IntPtr outStream);

        /// <summary>
        /// This and the next declaration bind the same native entry. This one marshals a managed
        /// byte array as a pointer to its elements for the call; the other takes a pointer the
        /// caller already owns.
        /// </summary>
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsCreateMemoryStreamFromPointer")]
        public static extern UInt32 EdsCreateMemoryStreamFromPointer(byte[] inUserBuffer, UInt32 inBufferSize, out IntPtr outStream);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsCreateMemoryStreamFromPointer")]
        public static extern UInt32 EdsCreateMemoryStreamFromPointer(IntPtr inUserBuffer, UInt32 inBufferSize, out IntPtr outStream);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsGetPointer")]
        public static extern UInt32 EdsGetPointer(IntPtr inStreamRef, out IntPtr outPointer);

        /// <summary>
        /// outBuffer must hold at least inReadSize bytes; outReadSize reports how many were
        /// actually read.
        /// </summary>
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsRead")]
        public static extern UInt32 EdsRead(IntPtr inStreamRef, UInt32 inReadSize, byte[] outBuffer, out UInt32 outReadSize);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsWrite")]
        public static extern UInt32 EdsWrite(IntPtr inStreamRef, UInt32 inWriteSize, byte[] inBuffer, out UInt32 outWrittenSize);

        /// <summary>
        /// inSeekOrigin uses EdsSeekOrigin, where Cur is 0 and Begin is 1.
        /// </summary>
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsSeek")]
        public static extern UInt32 EdsSeek(IntPtr inStreamRef, Int32 inSeekOffset, EdsSeekOrigin inSeekOrigin);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsGetPosition")]
        public static extern UInt32 EdsGetPosition(IntPtr inStreamRef, out UInt32 outPosition);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsGetLength")]
        public static extern UInt32 EdsGetLength(IntPtr inStreamRef, out UInt32 outLength);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsCopyData")]
        public static extern UInt32 EdsCopyData(IntPtr inStreamRef, UInt32 inWriteSize, IntPtr outStreamRef);

        /// <summary>
        /// The delegate must stay referenced for as long as the native side can report progress.
        /// </summary>
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsSetProgressCallback")]
        public static extern UInt32 EdsSetProgressCallback(IntPtr inRef, EdsProgressCallback inProgressFunc, EdsProgressOption inProgressOption, IntPtr inContext);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsCreateImageRef")]
        public static extern UInt32 EdsCreateImageRef(IntPtr inStreamRef, out IntPtr outImageRef);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsGetImageInfo")]
        public static extern UInt32 EdsGetImageInfo(IntPtr inImageRef, EdsImageSource	inImageSource, out EdsImageInfo outImageInfo);

        /// <summary>
        /// The source rect and destination size go by value as 16- and 8-byte structs.
        /// </summary>
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsGetImage")]
        public static extern UInt32 EdsGetImage(IntPtr inImageRef, EdsImageSource inImageSource, EdsTargetImageType inImageType, EdsRect inSrcRect, EdsSize inDstSize, IntPtr outStreamRef);

        /// <summary>
        /// EdsSaveImageSetting goes by value, including its private stream pointer, which stays
        /// zero unless set inside the struct.
        /// </summary>
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsSaveImage")]
        public static extern UInt32 EdsSaveImage(IntPtr inImageRef, EdsTargetImageType inImageType, EdsSaveImageSetting inSaveSetting, IntPtr outStreamRef);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsCacheImage")]
        public static extern UInt32 EdsCacheImage(IntPtr inImageRef, Boolean inUseCache);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsReflectImageProperty")]
        public static extern UInt32 EdsReflectImageProperty(IntPtr inImageRef);

        /// <summary>
        /// The handler delegates registered by this and the next three imports must be kept alive
        /// by the caller.
        /// </summary>
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsSetCameraAddedHandler")]
        public static extern UInt32 EdsSetCameraAddedHandler(EdsCameraAddedHandler inCameraAddedHandler, IntPtr inContext);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsSetPropertyEventHandler")]
        public static extern UInt32 EdsSetPropertyEventHandler(IntPtr inCameraRef, UInt32 inEvnet, EdsPropertyEventHandler inPropertyEventHandler, IntPtr inContext);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsSetObjectEventHandler")]
        public static extern UInt32 EdsSetObjectEventHandler(IntPtr inCameraRef, UInt32 inEvnet, EdsObjectEventHandler inObjectEventHandler, IntPtr inContext);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsSetCameraStateEventHandler")]
        public static extern UInt32 EdsSetCameraStateEventHandler(IntPtr inCameraRef, UInt32 inEvnet, EdsStateEventHandler inStateEventHandler, IntPtr inContext);
   
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsCreateEvfImageRef")]
        public static extern UInt32 EdsCreateEvfImageRef(IntPtr inStreamRef, out IntPtr outEvfImageRef);

        /// <summary>
        /// outEvfImageRef comes from EdsCreateEvfImageRef, which wraps a stream; the download fills
        /// that stream.
        /// </summary>
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsDownloadEvfImage")]
        public static extern UInt32 EdsDownloadEvfImage(IntPtr inCameraRef, IntPtr outEvfImageRef);
   
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsCreateCtgInfoRef")]
        public static extern UInt32 EdsCreateCtgInfoRef(out IntPtr outCtgInfoRef);
   
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsDownloadCtgInfo")]
        public static extern UInt32 EdsDownloadCtgInfo(IntPtr inDirItemRef,Int32 inParam,  IntPtr ioCtgInfoRef);
        
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsGetMusicInfo")]
        public static extern UInt32 EdsGetMusicInfo(IntPtr inCameraRef, Int32 inInfoSize, out DS_MusicInfo_DataSet ioInfo, out IntPtr inDirRef);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsCreateDirectoryItemRef")]
        public static extern UInt32 EdsCreateDirectoryItemRef(IntPtr inCameraRef, Int32 inFormatCode, Int32 inSize, Int32 inParam, out IntPtr inDirRef);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsUpload")]
        public static extern UInt32 EdsUpload(IntPtr inStream,UInt32 inWriteSize,IntPtr outDirItemRef , EdsProgressCallback inProgressFunc,IntPtr inContext);

        /// <summary>
        /// Two-step read: this call reports the type and byte size, then EdsGetDispInfoData is
        /// called with those same values and a buffer of that size.
        /// </summary>
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsGetDispInfoSize")]
        public static extern UInt32 EdsGetDispInfoSize(IntPtr inCameraRef ,UInt32 DispInfoID ,  out EdsDispInfoType outDispInfoType ,out int outSize);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsGetDispInfoData")]
        public static extern UInt32 EdsGetDispInfoData(IntPtr inCameraRef ,UInt32 DispInfoID ,EdsDispInfoType outDispInfoType ,int outSize ,IntPtr outDispInfoData);

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsSetFramePoint")]
        public static extern UInt32 EdsSetFramePoint(IntPtr inCameraRef , EdsFramePoint inFramePoint );

        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsGetCameraSupport")]
        public static extern UInt32 EdsGetCameraSupport(IntPtr inCameraRef, 
                                                UInt32  inSupportKind,        //Specify which function set are you concerned about.
                                                UInt32  inSupportType,        //Specify EdsSupport_Get or EdsSupport_Set
                                                UInt32  inVersion,            //use 0x03000000
                                                IntPtr outCameraModelID,      //Specify "EdsUInt32 outCameraModelID"
                                                IntPtr outSupportResult );    //EdsBool outSupport 
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsGetGpsLogCurrentHandle")]
        public static extern UInt32 EdsGetGpsLogCurrentHandle(IntPtr inCameraRef, out IntPtr inDirRef);
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsSetLvPcFlavoreditMode")]
        public static extern UInt32 EdsSetLvPcFlavoreditMode(IntPtr inCameraRef, Int32 inParam, UInt32 inMode);
        /// <summary>
        /// Like EdsSetPropertyData, inData is marshaled by its runtime type, and inDataSize must
        /// equal the bytes it marshals to.
        /// </summary>
        [DllImport (Folder + "EDSDK.dll",EntryPoint="EdsSetLvPcFlavoreditParam")]
        public static extern UInt32 EdsSetLvPcFlavoreditParam(IntPtr inCameraRef, Int32 inParam, [In, MarshalAs( UnmanagedType.AsAny )] Object inData, UInt32 inDataSize);

        /// <summary>
        /// Looks only at the low 16 bits: false when they equal 0xFF0F, true otherwise. For
        /// example, 0x13FF0F gives false and 0x640013 gives true; 0x64FF0F also gives false,
        /// because the upper bits are never tested.
        /// </summary>
        public static bool checkJpegPlusRaw(UInt32 ImageSetting)
        {
            if ((ImageSetting & 0xFFFF) == 0x0000FF0F)
                return false;
            else
                return true;
        }

        /// <summary>
        /// macro define of EdsGetPropertyData
        /// </summary>
        /// <param name="inRef"></param>
        /// <param name="inPropertyID"></param>
        /// <param name="inParam"></param>
        /// <param name="outPropertyData"></param>
        /// <returns></returns>
        public static UInt32 EdsGetPropertyData(IntPtr inRef, UInt32 inPropertyID, Int32 inParam, out UInt32 outPropertyData){

            // Reads a 4-byte property through a scratch unmanaged buffer: allocate, let the raw
            // import fill it, copy out, free. AllocHGlobal does not clear memory, and the copy
            // happens whatever err is, so the out value means something only when the return is
            // EDS_ERR_OK.
            int size = Marshal.SizeOf(typeof(UInt32));
            IntPtr ptr = Marshal.AllocHGlobal(size);
        
            UInt32 err = EdsGetPropertyData(inRef, inPropertyID, inParam, size, ptr);
            outPropertyData = (UInt32)Marshal.PtrToStructure(ptr, typeof(UInt32));

            // PtrToStructure has already made a managed copy, so freeing here does not affect the
            // out value.
            Marshal.FreeHGlobal(ptr);
            return err ;
        }

        /// <summary>
        /// macro define of EdsGetPropertyData
        /// </summary>
        /// <param name="inRef"></param>
        /// <param name="inPropertyID"></param>
        /// <param name="inParam"></param>
        /// <param name="outPropertyData"></param>
        /// <returns></returns>
        public static UInt32 EdsGetPropertyData(IntPtr inRef, UInt32 inPropertyID, Int32 inParam, out EdsTime outPropertyData){

            // Same pattern for the 28-byte EdsTime. The fields are copied even on failure, so
            // check the return before using them.
            int size = Marshal.SizeOf(typeof(EdsTime));
            IntPtr ptr = Marshal.AllocHGlobal(size);
        
            UInt32 err = EdsGetPropertyData(inRef, inPropertyID, inParam, size, ptr);
            outPropertyData = (EdsTime)Marshal.PtrToStructure(ptr, typeof(EdsTime));

            Marshal.FreeHGlobal(ptr);
            return err ;
        }
 
        /// <summary>
        /// macro define of EdsGetPropertyData
        /// </summary>
        /// <param name="inRef"></param>
        /// <param name="inPropertyID"></param>
        /// <param name="inParam"></param>
        /// <param name="outPropertyData"></param>
        /// <returns></returns>
        public static UInt32 EdsGetPropertyData(IntPtr inRef, UInt32 inPropertyID, Int32 inParam, out String outPropertyData){

            // Uses a fixed 256-byte buffer (EDS_MAX_NAME) instead of asking EdsGetPropertySize,
            // and tells the native side that size.
            IntPtr ptr = Marshal.AllocHGlobal(EDS_MAX_NAME);        
            Marshal.WriteByte(ptr, 0);
            UInt32 err = EdsGetPropertyData(inRef, inPropertyID, inParam, EDS_MAX_NAME, ptr);
            // Reads ANSI bytes up to the first zero byte, so the string ends at the first
            // terminator the camera wrote.
            outPropertyData = Marshal.PtrToStringAnsi(ptr);

            Marshal.FreeHGlobal(ptr);
            return err ;
        }
 
        /// <summary>
        /// macro define of EdsGetPropertyData
        /// </summary>
        /// <param name="inRef"></param>
        /// <param name="inPropertyID"></param>
        /// <param name="inParam"></param>
        /// <param name="outPropertyData"></param>
        /// <returns></returns>
        public static UInt32 EdsGetPropertyData(IntPtr inRef, UInt32 inPropertyID, Int32 inParam, out EdsPoint outPropertyData){

            // 8-byte point, read the same way as the UInt32 case; the value is copied whatever err
            // is.
            int size = Marshal.SizeOf(typeof(EdsPoint));
            IntPtr ptr = Marshal.AllocHGlobal(size);
        
            UInt32 err = EdsGetPropertyData(inRef, inPropertyID, inParam, size, ptr);
            outPropertyData = (EdsPoint)Marshal.PtrToStructure(ptr, typeof(EdsPoint));

            Marshal.FreeHGlobal(ptr);
            return err ;
        }
        
        /// <summary>
        /// macro define of EdsGetPropertyData
        /// </summary>
        /// <param name="inRef"></param>
        /// <param name="inPropertyID"></param>
        /// <param name="inParam"></param>
        /// <param name="outPropertyData"></param>
        /// <returns></returns>
        public static UInt32 EdsGetPropertyData(IntPtr inRef, UInt32 inPropertyID, Int32 inParam, out EdsRect outPropertyData){

            // 16-byte rect, same pattern; check the return before trusting x, y, width and height.
            int size = Marshal.SizeOf(typeof(EdsRect));
            IntPtr ptr = Marshal.AllocHGlobal(size);
        
            UInt32 err = EdsGetPropertyData(inRef, inPropertyID, inParam, size, ptr);
            outPropertyData = (EdsRect)Marshal.PtrToStructure(ptr, typeof(EdsRect));

            Marshal.FreeHGlobal(ptr);
            return err ;
        }
        
        /// <summary>
        /// macro define of EdsGetPropertyData
        /// </summary>
        /// <param name="inRef"></param>
        /// <param name="inPropertyID"></param>
        /// <param name="inParam"></param>
        /// <param name="outPropertyData"></param>
        /// <returns></returns>
        public static UInt32 EdsGetPropertyData(IntPtr inRef, UInt32 inPropertyID, Int32 inParam, out Int32[] outPropertyData){
            
            // Unlike the fixed-size overloads, this one sizes its buffer from EdsGetPropertySize.
            // That call always uses parameter 0 whatever inParam is, and its status is not kept,
            // so the code returned is that of the data call alone.
            EdsDataType DataType;
            Int32 size;            
            EdsGetPropertySize(inRef,inPropertyID, 0 , out DataType, out size);            
            IntPtr ptr = Marshal.AllocHGlobal(size);            
            UInt32 err = EdsGetPropertyData(inRef, inPropertyID, inParam, size, ptr);
            // Integer division by 4 drops any tail bytes: a 12-byte property yields 3 elements,
            // and a 10-byte one yields 2 with the last two bytes left uncopied.
            int len = size / 4;            
            outPropertyData = new Int32 [len];
            Marshal.Copy(ptr, outPropertyData, 0, len);
            Marshal.FreeHGlobal(ptr);
            return err ;
        }        

        /// <summary>
        /// macro define of EdsGetPropertyData
        /// </summary>
        /// <param name="inRef"></param>
        /// <param name="inPropertyID"></param>
        /// <param name="inParam"></param>
        /// <param name="outPropertyData"></param>
        /// <returns></returns>
        public static UInt32 EdsGetPropertyData(IntPtr inRef, UInt32 inPropertyID, Int32 inParam, out EdsFocusInfo outPropertyData){
            
            // Allocates the full 4120-byte EdsFocusInfo, as the native side is told.
            int size = Marshal.SizeOf(typeof(EdsFocusInfo));
            IntPtr ptr = Marshal.AllocHGlobal(size);
        
            UInt32 err = EdsGetPropertyData(inRef, inPropertyID, inParam, size, ptr);

            // Only a successful read is marshaled. On failure the out value is a default struct
            // with zero rects and a null focusPoint array, so code that indexes focusPoint must
            // check the return first.
            if (err == 0)
            {
                outPropertyData = (EdsFocusInfo)Marshal.PtrToStructure(ptr, typeof(EdsFocusInfo));
            }
            else
            {
                outPropertyData = new EdsFocusInfo();
            }

            Marshal.FreeHGlobal(ptr);
            return err;
        }        

        /// <summary>
        /// macro define of EdsGetPropertyData
        /// </summary>
        /// <param name="inRef"></param>
        /// <param name="inPropertyID"></param>
        /// <param name="inParam"></param>
        /// <param name="outPropertyData"></param>
        /// <returns></returns>
        public static UInt32 EdsGetPropertyData(IntPtr inRef, UInt32 inPropertyID, Int32 inParam, out EdsAudio outPropertyData){
            
            // 16-byte audio levels; on failure all four fields are zero, which differs from the
            // -128 silence level the struct's comment mentions.
            int size = Marshal.SizeOf(typeof(EdsAudio));
            IntPtr ptr = Marshal.AllocHGlobal(size);
        
            UInt32 err = EdsGetPropertyData(inRef, inPropertyID, inParam, size, ptr);

            if (err == 0)
            {
                outPropertyData = (EdsAudio)Marshal.PtrToStructure(ptr, typeof(EdsAudio));
            }
            else
            {
                outPropertyData = new EdsAudio();
            }

            Marshal.FreeHGlobal(ptr);
            return err;
        }        

        /// <summary>
        /// macro define of EdsGetPropertyData
        /// </summary>
        /// <param name="inRef"></param>
        /// <param name="inPropertyID"></param>
        /// <param name="inParam"></param>
        /// <param name="outPropertyData"></param>
        /// <returns></returns>
        public static UInt32 EdsGetPropertyData(IntPtr inRef, UInt32 inPropertyID, Int32 inParam, out EdsHDRSetting outPropertyData){
            
            // 20-byte HDR setting, marshaled only on success and zeroed otherwise.
            int size = Marshal.SizeOf(typeof(EdsHDRSetting));
            IntPtr ptr = Marshal.AllocHGlobal(size);
        
            UInt32 err = EdsGetPropertyData(inRef, inPropertyID, inParam, size, ptr);

            if (err == 0)
            {
                outPropertyData = (EdsHDRSetting)Marshal.PtrToStructure(ptr, typeof(EdsHDRSetting));
            }
            else
            {
                outPropertyData = new EdsHDRSetting();
            }

            Marshal.FreeHGlobal(ptr);
            return err;
        }  

        /// <summary>
        /// macro define of EdsGetPropertyData
        /// </summary>
        /// <param name="inRef"></param>
        /// <param name="inPropertyID"></param>
        /// <param name="inParam"></param>
        /// <param name="outPropertyData"></param>
        /// <returns></returns>
        public static UInt32 EdsGetPropertyData(IntPtr inRef, UInt32 inPropertyID, Int32 inParam, out Byte[] outPropertyData){
            
            EdsDataType DataType;
            Int32 size;
            
            // The buffer and the output array both take the size reported here, with parameter 0
            // as in the Int32[] overload.
            EdsGetPropertySize(inRef,inPropertyID, 0 , out DataType, out size);
            
            IntPtr ptr = Marshal.AllocHGlobal(size);
            
            UInt32 err = EdsGetPropertyData(inRef, inPropertyID, inParam, size, ptr);

            // The array length equals the reported size exactly, so no trailing bytes are dropped,
            // unlike the Int32[] version.
            outPropertyData = new Byte [size];
            
            Marshal.Copy(ptr, outPropertyData, 0, size);
            
            Marshal.FreeHGlobal(ptr);
            return err ;
        }

        


        /// <summary>
        /// Flattens an EdsUsersetData into a byte array: the 40 header bytes (Valid, dataSize,
        /// 32-byte caption), then dataSize bytes taken from the managed data array. For example,
        /// dataSize 16 gives 56 bytes, header at 0 to 39 and data[0..15] at 40 to 55. data must
        /// hold at least dataSize elements, or the copy loop throws.
        /// </summary>
        public static Byte[] CnvUsersetData(EdsUsersetData userdata)
        {
            // 40 is the offset of the data field in the sequential layout: 4 for Valid, 4 for
            // dataSize and 32 for the caption.
            int pSize = 40;
            int wbsize = (int)userdata.dataSize;
            // StructureToPtr writes the whole 44-byte marshaled struct into a buffer of wbsize +
            // 40 bytes. Raising wbsize to at least IntPtr.Size (4 or 8) keeps that buffer at 44
            // bytes or more even when dataSize is 0 to 3.
            if (wbsize < IntPtr.Size) wbsize = IntPtr.Size;
            // Result length is header plus payload, e.g. 40 + 16 = 56; with dataSize 0 the result
            // is only the 40-byte header.
            int userdatasize = (int)userdata.dataSize + pSize;
            IntPtr dPtr = Marshal.AllocHGlobal(wbsize + pSize);
            Marshal.StructureToPtr(userdata, dPtr, true);
            Byte[] returnByte = new Byte[userdatasize];
            // Only the header comes from unmanaged memory. The single inline data byte
            // StructureToPtr also wrote at offset 40 is left behind, and the loop below supplies
            // the payload from the managed array.
            Marshal.Copy(dPtr, returnByte, 0, pSize);
            // The loop is bounded by dataSize, not by data.Length, so the header size decides how
            // many payload bytes are copied.
            for (int i = 0; i < userdata.dataSize; i++)
            {
                returnByte[pSize + i] = userdata.data[i];
            }
            Marshal.FreeHGlobal(dPtr);

            return returnByte;
        }

        /// <summary>
        /// Inverse of CnvUsersetData: reads the header, then copies 40 + dataSize bytes from ptr
        /// and keeps the bytes from offset 40 on as the payload. dataSize is taken from the memory
        /// itself, so ptr must point to at least that many readable bytes. For example, dataSize 8
        /// reads 48 bytes and data becomes bytes 40 to 47.
        /// </summary>
        public static EdsUsersetData MarshalPtrToUsersetData(IntPtr ptr)
        {
            // PtrToStructure leaves data as a one-element array (SizeConst = 1); it is replaced
            // below with a full-length array.
            EdsUsersetData data = (EdsUsersetData)Marshal.PtrToStructure(ptr, typeof(EdsUsersetData));
            int pSize = 40;

            // custom wb and picture profiles
            Byte[] dataBytes = new Byte[data.dataSize + pSize];
            data.data = new Byte[data.dataSize];
            // The header is copied too, so payload bytes sit at pSize + i in dataBytes.
            Marshal.Copy(ptr, dataBytes, 0, (int)data.dataSize + pSize);
            for (int i = 0; i < data.dataSize; i++)
            {
                data.data[i] = dataBytes[pSize + i];
            }


            return data;
        }

        /// <summary>
        /// Builds the same header-plus-payload array as CnvUsersetData, but with iSize zero bytes
        /// between the header and the payload, and a header dataSize raised by iSize. For example,
        /// dataSize 16 gives a header dataSize of 28 and a 68-byte array: zeros at 40 to 51 and
        /// data[0..15] at 52 to 67.
        /// </summary>
        public static Byte[] ConvertMWB(EdsUsersetData pcwb)
        {
              
            int pSize = 40 ;
            // iSize takes the value of WhiteBalance_PCSet3, 12, as a byte count. Changing that
            // constant also changes the number of zero bytes inserted and the size written into
            // the header.
            int iSize = WhiteBalance_PCSet3 ;
            int wbsize = (int)pcwb.dataSize;
            // wbsize comes from the unadjusted dataSize. The buffer only has to hold the 44-byte
            // marshaled struct, so the later increase does not need to be covered.
            if (wbsize < IntPtr.Size) wbsize = IntPtr.Size;
            // Total length is header, zero padding and payload: 40 + 12 + dataSize.
            int userdatasize = (int)pcwb.dataSize + iSize + pSize;
            IntPtr dPtr = Marshal.AllocHGlobal(wbsize + pSize);
            // The header is marshaled with dataSize already raised by 12, so the written field
            // counts the padding plus the payload.
            pcwb.dataSize = pcwb.dataSize + (UInt32)iSize;
            Marshal.StructureToPtr(pcwb, dPtr, true);
            // Restores the original size on this local copy; the struct arrived by value, so the
            // caller's instance is unchanged. The payload loop below bounds on pcwb.dataSize and
            // would run 12 bytes past the payload without this step.
            pcwb.dataSize = pcwb.dataSize - (UInt32)iSize;
            Byte[] returnByte = new Byte[userdatasize];
            Marshal.Copy(dPtr, returnByte, 0, pSize);
            int i = 0;
            // The padding is written as explicit zeros, and i ends at iSize, so the payload loop
            // starts at pSize + 12.
            for (; i < iSize; i++)
            {
                returnByte[pSize + i] = 0;
            }
            // pcwb.data must hold at least the original dataSize elements.
            for (int j = 0; j < pcwb.dataSize; j++)
            {
                returnByte[pSize + i + j] = pcwb.data[j];
            }
            Marshal.FreeHGlobal(dPtr);

            return returnByte;

        }




        /// <summary>
        ///判断某个字符是否为有效的字符
        /// </summary>
        public static bool IsEffectiveOfCaption(char c)
        {
            // Returns true when c appears anywhere in this fixed set: space, the listed
            // punctuation, ASCII digits and letters, and the backspace character appended last, so
            // '\b' also passes. Characters outside it return false, e.g. a tab, '|', '~', '^',
            // '`', '\\' or any non-ASCII letter.
            string effectivechar =
            " " +       //32
            ".@-_" +    //46,64,45,95
            "/" +       //47
            ":;" +      //58,59
            "!?" +      //33,63
            "()" +      //40,41
            "[]" +      //91,93
            "<>" +      //60,62
            "0123456789" +//48-57
            "abcdefghijklmnopqrstuvwxyz" +   //a-z
            "ABCDEFGHIJKLMNOPQRSTUVWXYZ" +   //A-Z
            "*#,+=$%%" +    //42,35,44,43,61,36,37,38
            "&'\"{}"+       //39,34,123,125
            '\b';
            // IndexOf(char) is an ordinal search, so a lookalike such as a full-width letter is
            // rejected even if it displays like an accepted one.
            return effectivechar.IndexOf(c) >= 0;
        }

        /// <summary>
        /// Builds the folder path of a directory item. It climbs through EdsGetParent, prepending
        /// each folder name followed by '/', until EdsGetDirectoryItemInfo on a parent returns
        /// EDS_ERR_INVALID_HANDLE, which the code takes to be the volume, then prepends the
        /// normalized volume label. For example, an item under DCIM/100A on a volume labeled "B:"
        /// yields "SD:/DCIM/100A/". The item's own name appears only when no folder lies between it
        /// and the volume.
        /// </summary>
        public static string CameraPath(IntPtr handle)
        {
            // ptr starts as the caller's handle, which this method never releases; the caller
            // keeps ownership of it.
            System.IntPtr ptr = handle;
            string data = string.Empty;
            // Four passes reach the volume from an item at most three folders deep: with
            // DCIM/100A, pass 1 finds 100A, pass 2 DCIM and pass 3 the volume. Anything deeper
            // falls through to the empty result.
            for (int i = 0; i < 4; i++)
            {
                IntPtr intPtr;
                // The status of EdsGetParent is not checked here; a failed climb shows up in the
                // item-info call below.
                uint err3 = EDSDK.EdsGetParent(ptr, out intPtr);
                // Each EdsGetParent result is a new ref, so the one climbed from in the previous
                // pass is released here before ptr moves on. On the first pass ptr is still the
                // caller's handle and is skipped.
                if (ptr != handle)
                {
                    EDSDK.EdsRelease(ptr);
                }
                ptr = intPtr;
                EDSDK.EdsDirectoryItemInfo info;
                EDSDK.EdsDirectoryItemInfo info2;
                // Succeeds for folders, whose names are then prepended. A failure with any code
                // other than EDS_ERR_INVALID_HANDLE keeps climbing without adding a name.
                err3 = EDSDK.EdsGetDirectoryItemInfo(ptr, out info);
                // Reached when the parent is treated as the volume; every path through this block
                // returns.
                if (err3 == EDS_ERR_INVALID_HANDLE)
                {
                    // Empty data means the first parent was already the volume, so the item's own
                    // file name is used instead, e.g. "X.JPG" at the card root becomes
                    // "SD:/X.JPG".
                    if (data == string.Empty)
                    {
                        uint err = EDSDK.EdsGetDirectoryItemInfo(handle, out info2);
                        if (err == (uint)0)
                        {
                            data = info2.szFileName;
                        }
                    }
                    // If even the item's own name could not be read, the result is empty.
                    if (data == string.Empty)
                    {
                        return data;
                    }
                    EDSDK.EdsVolumeInfo info3;
                    // If the volume cannot be read, the folder path is returned without a prefix,
                    // e.g. "DCIM/100A/".
                    uint err2 = EDSDK.EdsGetVolumeInfo(ptr, out info3);
                    if (err2 == (uint)0)
                    {
                        // "A:" becomes "CF:/" and "B:" becomes "SD:/". Other labels pass through
                        // and get ':' and '/' appended below when missing, so "HDD" becomes
                        // "HDD:/" and "X:/" stays as it is.
                        switch (info3.szVolumeLabel)
                        {
                            case "A:":
                                info3.szVolumeLabel = "CF:/";
                                break;

                            case "B:":
                                info3.szVolumeLabel = "SD:/";
                                break;
                        }
                        // IndexOf tests for the character anywhere in the label, not at its end,
                        // so a label with an inner ':' or '/' gets nothing appended.
                        if (info3.szVolumeLabel.IndexOf(':') == -1)
                        {
                            info3.szVolumeLabel = info3.szVolumeLabel + ":";
                        }
                        if (info3.szVolumeLabel.IndexOf('/') == -1)
                        {
                            info3.szVolumeLabel = info3.szVolumeLabel + "/";
                        }
                        // The label is prepended to folder names that already end in '/', so the
                        // result always ends with a separator unless the item's own name was used.
                        data = info3.szVolumeLabel + data;
                    }
                    // The topmost parent ref is released before returning with the assembled path.
                    EDSDK.EdsRelease(ptr);
                    return data;
                }
                // Each non-null name adds a trailing '/', so "100A" then "DCIM" build
                // "DCIM/100A/".
                if (info.szFileName != null)
                {
                    data = info.szFileName + "/" + data;
                }
            }

            // Reached only after four passes without meeting the volume, and returns an empty
            // path.
            if (ptr != handle)
            {
                EDSDK.EdsRelease(ptr);
            }
            return string.Empty;
        }

        #endregion
    }
}
