/*
 * Holds the raw unsigned codes sent to the camera SDK for commands, their parameters, UI and
 * transfer state changes, and custom-function identifiers. The values must match the SDK's own
 * numbers exactly because they are passed through unchanged, so renumbering any member changes
 * what the camera receives. Command codes fall into a plain range starting at 0x0000 and a
 * live-view range starting at 0x0100. Custom-function codes pack a group in the high byte and an
 * item number in the low byte.
 */
namespace ObbeDex.Camera.Canon210.EDSDKLib
{
    /// <summary>
    /// Basic shooting commands occupy 0x0000 to 0x0004; the members below starting at 0x0100 act on
    /// the live-view stream.
    /// </summary>
    public enum CameraCommandENUM:uint
    {
        CameraCommand_TakePicture = 0x00000000,
        CameraCommand_ExtendShutDownTimer = 0x00000001,
        CameraCommand_BulbStart = 0x00000002,
        CameraCommand_BulbEnd = 0x00000003,
        CameraCommand_BulbStartSpecial = 0x00000004,
        CameraCommand_DoEvfAf = 0x00000102,
        CameraCommand_DriveLensEvf = 0x00000103,
        CameraCommand_DoClickWBEvf = 0x00000104,
        CameraCommand_PressShutterButton = 0x00000004,
    }
    public enum CameraCommandEvfAfENUM:uint
    {
        CameraCommand_EvfAf_OFF = 0x00000000,
        CameraCommand_EvfAf_ON = 0x00000001,
    }
    /// <summary>
    /// Parameter values for shutter-button presses: half press is 1 and full press is 3.
    /// </summary>
    public enum CameraCommandShutterButtonENUM:uint
    {
        CameraCommand_ShutterButton_OFF = 0x00000000,
        CameraCommand_ShutterButton_Halfway = 0x00000001, 
        CameraCommand_ShutterButton_Completely= 0x00000003,
        /// <summary>
        /// The non-AF variants set bit 16 on top of the normal value: 0x00010000 | 0x00000001 gives
        /// 0x00010001 for a half press without autofocus, and 0x00010000 | 0x00000003 gives
        /// 0x00010003 for a full press.
        /// </summary>
        CameraCommand_ShutterButton_Halfway_NonAF = 0x00010001,
        CameraCommand_ShutterButton_Completely_NonAF = 0x00010003,
    }
    /// <summary>
    /// Four consecutive state codes: locking and unlocking the camera's own controls, and entering
    /// and leaving direct transfer.
    /// </summary>
    public enum EdsdkCameraStateENUM:uint
    {
        CameraState_UILock = 0x00000000,
        CameraState_UIUnLock = 0x00000001,
        CameraState_EnterDirectTransfer = 0x00000002,
        CameraState_ExitDirectTransfer = 0x00000003,
    }
    /// <summary>
    /// Each item code is group byte × 0x100 plus an item number; for example MIRROR_LOCKUP 0x060F
    /// has high byte 0x06, matching MASK_DRIVE 0x0600, and item 0x0F.
    /// </summary>
    public enum CustomPropertyENUM:int
    {
        // Custom Setting 1
        GROUP_EXPOSURE = 0x0001,
        GROUP_IMAGE_FLASH_DISP = 0x0002,
        GROUP_AF_DRIVE = 0x0003,
        GROUP_OPERATION_OTHERS = 0x0004,

        /// <summary>
        /// Each mask is a group byte with a zero low byte, so item &amp; 0xFF00 yields the mask of
        /// the group the item belongs to.
        /// </summary>
        MASK_EXPOSURE = 0x0100,
        MASK_IMAGE = 0x0200,
        MASK_FLASHEXP = 0x0300,
        MASK_DISP = 0x0400,
        MASK_AF = 0x0500,
        MASK_DRIVE = 0x0600,
        MASK_OPERATION = 0x0700,
        MASK_OTHERS = 0x0800,

        /// <summary>
        /// Exposure items, group byte 0x01, numbered 0x01 to 0x11 in hex without gaps.
        /// </summary>
        EXPOSURE_LEVEL_INCREMENTS = 0x0101,
        ISOSPEED_SETTING_INCREMENTS = 0x0102,
        SET_ISO_SPEED_RANGE = 0x0103,
        BRACKETING_AUTO_CANCEL = 0x0104,
        BRACKETING_SEQUENCE = 0x0105,
        NUMBER_OF_BRACKETED_SHOTS = 0x0106,
        SPOT_METER_LINK_TO_AF_POINT = 0x0107,
        SAFETY_SHIFT = 0x0108,
        SELECT_USABLE_SHOOTING_MODES = 0x0109,
        SELECT_USABLE_METERING_MODES = 0x010A,
        EXPOSURE_MODE_IN_MANUAL_EXPO = 0x010B,
        SET_SHUTTER_SPEED_RANGE = 0x010C,
        SET_APERTURE_VALUE_RANGE = 0x010D,
        APPLY_SHOOTING_METERING_MODE = 0x010E,
        FLASH_SYNC_SPEED_IN_AV_MODE = 0x010F,
        EXPOSURE_STANDARD_ADJUSTMENT = 0x0110,
        FLASH_EXPO_STANDARD_ADJUST = 0x0111,

        /// <summary>
        /// Image items, group byte 0x02.
        /// </summary>
        LONG_EXP_NOISE_REDUCTION = 0x0201,
        HIGH_ISO_SPEED_NOISE_REDUCTION = 0x0202,
        HIGHLIGHT_TONE_PRIORITY = 0x0203,
        IMAGE_BRIGHTNESS_AUTO_CORR = 0x0204,

        /// <summary>
        /// Flash items, group byte 0x03; numbering starts at item 0x04, not 0x01.
        /// </summary>
        ETTL_II_FLASH_METERING = 0x0304,
        SHUTTER_CURTAIN_SYNC = 0x0305,
        FLASH_FIRING = 0x0306,

        VIEWFINDER_INFO_DURING_EXP = 0x0407,
        LCD_PANEL_ILLUMI_DURING_BULB = 0x0408,
        INFO_BUTTON_WHEN_SHOOTING = 0x0409,

        /// <summary>
        /// Autofocus items, group byte 0x05, running from 0x01 to 0x17.
        /// </summary>
        USM_LENS_ELECTRONIC_MF = 0x0501,
        AI_SERVO_TRACKING_SENSITIVITY = 0x0502,
        AI_SERVO_1ST_2ND_IMG_PRIORITY = 0x0503,
        AI_SERVO_AF_TRACKING_METHOD = 0x0504,
        LENS_DRIVE_WHEN_AF_IMPOSSIBLE = 0x0505,
        LENS_AF_STOP_BUTTON_FUNCTION = 0x0506,
        AF_MICROADJUSTMENT = 0x0507,
        AF_EXPANSION_WSELECTED_PT = 0x0508,
        SELECTABLE_AF_POINT = 0x0509,
        AF_POINT_AUTO_SELECTION = 0x050A,
        SWITCH_TO_REGISTERED_AF_POINT = 0x050B,
        AF_POINT_DISPLAY_DURING_FOCUS = 0x050C,
        AF_POINT_BRIGHTNESS = 0x050D,
        AF_ASSIST_BEAM_FIRING = 0x050E,
        AF_FLAME_SELECT_METHOD = 0x050F,
        DISPLAY_SUPERIMPOSE = 0x0510,
        AF_DURING_LIVE_VIEW_SHOOTING = 0x0511,
        SELECT_AF_AREA_SELEC_MODE = 0x0512,
        MANUAL_AF_PT_SELECT_PATTERN = 0x0513,
        DISPLAY_AF_POINTS_POSITION = 0x0514,
        FOCUS_CONFIRMATION_IN_MF = 0x0515,
        ORIENTATION_LINKED_AF_POINT = 0x0516,
        MULTI_CONTROLLER_WHILE_METER = 0x0517,

        /// <summary>
        /// Drive items, group byte 0x06, starting at item 0x0F.
        /// </summary>
        MIRROR_LOCKUP = 0x060F,
        CONTINUOUS_SHOOTING_SPEED = 0x0610,
        LIMIT_CONTINUOUS_COUNT= 0x0611,
        
        /// <summary>
        /// Operation items, group byte 0x07.
        /// </summary>
        SHUTTER_BUTTON_AF_ON_BUTTON = 0x0701,
        AF_ON_AE_LOCK_BUTTON_SWITCH = 0x0702,
        QUICK_CONTROL_DIAL_IN_METER = 0x0703,
        SET_BUTTON_WHEN_SHOOTING = 0x0704,
        TV_AV_SETTING_FOR_MANUAL_EXP = 0x0705,
        DIAL_DIRECTION_DURING_TV_AV = 0x0706,
        AV_SETTING_WITHOUT_LENS = 0x0707,
        WB_MEDIA_IMAGE_SIZE_SETTING = 0x0708,
        PROTECT_MIC_BUTTON_FUNCTION = 0x0709,
        BUTTON_FUNCTION_WHEN_SUB_OFF = 0x070A,
        FUNCTION_BUTTON_SETTING = 0x070B,
        CUSTOM_CONTROLS = 0x070C,
        START_MOVIE_SHOOTING = 0x070D,
        POPUP_BUTTON_SETTING = 0x070E,

        /// <summary>
        /// Other items, group byte 0x08, starting at item 0x0B.
        /// </summary>
        FOCUSING_SCREEN = 0x080B,
        TIMER_LENGTH_FOR_TIMER= 0x080C,
        SHORTENED_RELEASE_TIME_LAG = 0x080D,
        ADD_ASPECT_RATIO_INFORMATION = 0x080E,
        ADD_ORIGINAL_DECISION_DATA = 0x080F,
        LIVE_VIEW_EXPOSURE_SIMULATION = 0x0810,
        LCD_DISPLAY_WHEN_POWER_ON = 0x0811,
    }
}
