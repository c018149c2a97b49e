namespace ObbeDex.Common.Localization {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class SystemText {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SystemText() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObbeDex.Common.Localization.SystemText", typeof(SystemText).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Button_Abort {
            get {
                return ResourceManager.GetString("Button_Abort", resourceCulture);
            }
        }
        
        public static string Button_Apply {
            get {
                return ResourceManager.GetString("Button_Apply", resourceCulture);
            }
        }
        
        public static string Button_Cancel {
            get {
                return ResourceManager.GetString("Button_Cancel", resourceCulture);
            }
        }
        
        public static string Button_Connect {
            get {
                return ResourceManager.GetString("Button_Connect", resourceCulture);
            }
        }
        
        public static string Button_Connect_TipText {
            get {
                return ResourceManager.GetString("Button_Connect_TipText", resourceCulture);
            }
        }
        
        public static string Button_Connect_TipTitle {
            get {
                return ResourceManager.GetString("Button_Connect_TipTitle", resourceCulture);
            }
        }
        
        public static string Button_Daylight {
            get {
                return ResourceManager.GetString("Button_Daylight", resourceCulture);
            }
        }
        
        public static string Button_Daylight_TipText {
            get {
                return ResourceManager.GetString("Button_Daylight_TipText", resourceCulture);
            }
        }
        
        public static string Button_Daylight_TipTitle {
            get {
                return ResourceManager.GetString("Button_Daylight_TipTitle", resourceCulture);
            }
        }
        
        public static string Button_Disconnect {
            get {
                return ResourceManager.GetString("Button_Disconnect", resourceCulture);
            }
        }
        
        public static string Button_DriftAlignMode {
            get {
                return ResourceManager.GetString("Button_DriftAlignMode", resourceCulture);
            }
        }
        
        public static string Button_DriftAlignMode_TipText {
            get {
                return ResourceManager.GetString("Button_DriftAlignMode_TipText", resourceCulture);
            }
        }
        
        public static string Button_DriftAlignMode_TipTitle {
            get {
                return ResourceManager.GetString("Button_DriftAlignMode_TipTitle", resourceCulture);
            }
        }
        
        public static string Button_DriverCanonDigic2 {
            get {
                return ResourceManager.GetString("Button_DriverCanonDigic2", resourceCulture);
            }
        }
        
        public static string Button_DriverCanonDigic3plus {
            get {
                return ResourceManager.GetString("Button_DriverCanonDigic3plus", resourceCulture);
            }
        }
        
        public static string Button_FrameFocusMode {
            get {
                return ResourceManager.GetString("Button_FrameFocusMode", resourceCulture);
            }
        }
        
        public static string Button_FrameFocusMode_TipText {
            get {
                return ResourceManager.GetString("Button_FrameFocusMode_TipText", resourceCulture);
            }
        }
        
        public static string Button_FrameFocusMode_TipTitle {
            get {
                return ResourceManager.GetString("Button_FrameFocusMode_TipTitle", resourceCulture);
            }
        }
        
        public static string Button_ImagingMode {
            get {
                return ResourceManager.GetString("Button_ImagingMode", resourceCulture);
            }
        }
        
        public static string Button_ImagingMode_TipText {
            get {
                return ResourceManager.GetString("Button_ImagingMode_TipText", resourceCulture);
            }
        }
        
        public static string Button_ImagingMode_TipTitle {
            get {
                return ResourceManager.GetString("Button_ImagingMode_TipTitle", resourceCulture);
            }
        }
        
        public static string Button_Liveview {
            get {
                return ResourceManager.GetString("Button_Liveview", resourceCulture);
            }
        }
        
        public static string Button_NightVision {
            get {
                return ResourceManager.GetString("Button_NightVision", resourceCulture);
            }
        }
        
        public static string Button_PHD {
            get {
                return ResourceManager.GetString("Button_PHD", resourceCulture);
            }
        }
        
        public static string Button_PHD_TipText {
            get {
                return ResourceManager.GetString("Button_PHD_TipText", resourceCulture);
            }
        }
        
        public static string Button_PHD_TipTitle {
            get {
                return ResourceManager.GetString("Button_PHD_TipTitle", resourceCulture);
            }
        }
        
        public static string Button_PlanetaryMode {
            get {
                return ResourceManager.GetString("Button_PlanetaryMode", resourceCulture);
            }
        }
        
        public static string Button_PlanetaryMode_TipText {
            get {
                return ResourceManager.GetString("Button_PlanetaryMode_TipText", resourceCulture);
            }
        }
        
        public static string Button_Save {
            get {
                return ResourceManager.GetString("Button_Save", resourceCulture);
            }
        }
        
        public static string Button_Settings {
            get {
                return ResourceManager.GetString("Button_Settings", resourceCulture);
            }
        }
        
        public static string Button_Settings_TipText {
            get {
                return ResourceManager.GetString("Button_Settings_TipText", resourceCulture);
            }
        }
        
        public static string Button_Settings_TipTitle {
            get {
                return ResourceManager.GetString("Button_Settings_TipTitle", resourceCulture);
            }
        }
        
        public static string Button_Test {
            get {
                return ResourceManager.GetString("Button_Test", resourceCulture);
            }
        }
        
        public static string Color_Aquamarine {
            get {
                return ResourceManager.GetString("Color_Aquamarine", resourceCulture);
            }
        }
        
        public static string Color_Khaki {
            get {
                return ResourceManager.GetString("Color_Khaki", resourceCulture);
            }
        }
        
        public static string Color_LightPink {
            get {
                return ResourceManager.GetString("Color_LightPink", resourceCulture);
            }
        }
        
        public static string Color_LightSteelBlue {
            get {
                return ResourceManager.GetString("Color_LightSteelBlue", resourceCulture);
            }
        }
        
        public static string Color_PaleGreen {
            get {
                return ResourceManager.GetString("Color_PaleGreen", resourceCulture);
            }
        }
        
        public static string Color_Pink {
            get {
                return ResourceManager.GetString("Color_Pink", resourceCulture);
            }
        }
        
        public static string Color_Silver {
            get {
                return ResourceManager.GetString("Color_Silver", resourceCulture);
            }
        }
        
        public static string Color_White {
            get {
                return ResourceManager.GetString("Color_White", resourceCulture);
            }
        }
        
        public static string Color_Yellow {
            get {
                return ResourceManager.GetString("Color_Yellow", resourceCulture);
            }
        }
        
        public static string Error_AscomFilterWheelDisconnected {
            get {
                return ResourceManager.GetString("Error_AscomFilterWheelDisconnected", resourceCulture);
            }
        }
        
        public static string Error_AscomFocuserConnectionLost {
            get {
                return ResourceManager.GetString("Error_AscomFocuserConnectionLost", resourceCulture);
            }
        }
        
        public static string Error_AscomFocuserDisconnected {
            get {
                return ResourceManager.GetString("Error_AscomFocuserDisconnected", resourceCulture);
            }
        }
        
        public static string Error_AscomNotInstalled {
            get {
                return ResourceManager.GetString("Error_AscomNotInstalled", resourceCulture);
            }
        }
        
        public static string Error_AscomTelescopeDisconnected {
            get {
                return ResourceManager.GetString("Error_AscomTelescopeDisconnected", resourceCulture);
            }
        }
        
        public static string Error_AscomWrongComPort {
            get {
                return ResourceManager.GetString("Error_AscomWrongComPort", resourceCulture);
            }
        }
        
        public static string Error_BulbErrorOverUsb {
            get {
                return ResourceManager.GetString("Error_BulbErrorOverUsb", resourceCulture);
            }
        }
        
        public static string Error_CalculatingFWHM {
            get {
                return ResourceManager.GetString("Error_CalculatingFWHM", resourceCulture);
            }
        }
        
        public static string Error_CameraInUse {
            get {
                return ResourceManager.GetString("Error_CameraInUse", resourceCulture);
            }
        }
        
        public static string Error_CameraNotFound {
            get {
                return ResourceManager.GetString("Error_CameraNotFound", resourceCulture);
            }
        }
        
        public static string Error_DialAv {
            get {
                return ResourceManager.GetString("Error_DialAv", resourceCulture);
            }
        }
        
        public static string Error_DialB {
            get {
                return ResourceManager.GetString("Error_DialB", resourceCulture);
            }
        }
        
        public static string Error_DialM {
            get {
                return ResourceManager.GetString("Error_DialM", resourceCulture);
            }
        }
        
        public static string Error_DialModeNotForLV {
            get {
                return ResourceManager.GetString("Error_DialModeNotForLV", resourceCulture);
            }
        }
        
        public static string Error_DialP {
            get {
                return ResourceManager.GetString("Error_DialP", resourceCulture);
            }
        }
        
        public static string Error_DialTv {
            get {
                return ResourceManager.GetString("Error_DialTv", resourceCulture);
            }
        }
        
        public static string Error_DownloadTimeout {
            get {
                return ResourceManager.GetString("Error_DownloadTimeout", resourceCulture);
            }
        }
        
        public static string Error_EOSUtilityRunning {
            get {
                return ResourceManager.GetString("Error_EOSUtilityRunning", resourceCulture);
            }
        }
        
        public static string Error_InvalidShutterCombo {
            get {
                return ResourceManager.GetString("Error_InvalidShutterCombo", resourceCulture);
            }
        }
        
        public static string Error_PHDConnection {
            get {
                return ResourceManager.GetString("Error_PHDConnection", resourceCulture);
            }
        }
        
        public static string Error_PlanEmpty {
            get {
                return ResourceManager.GetString("Error_PlanEmpty", resourceCulture);
            }
        }
        
        public static string Error_ShutterPlanInvalid {
            get {
                return ResourceManager.GetString("Error_ShutterPlanInvalid", resourceCulture);
            }
        }
        
        public static string Error_UnableToFocus {
            get {
                return ResourceManager.GetString("Error_UnableToFocus", resourceCulture);
            }
        }
        
        public static string Format_Connected {
            get {
                return ResourceManager.GetString("Format_Connected", resourceCulture);
            }
        }
        
        public static string Format_Downloaded {
            get {
                return ResourceManager.GetString("Format_Downloaded", resourceCulture);
            }
        }
        
        public static string Format_ErrorLoadingPlan {
            get {
                return ResourceManager.GetString("Format_ErrorLoadingPlan", resourceCulture);
            }
        }
        
        public static string Format_ErrorSavingPlan {
            get {
                return ResourceManager.GetString("Format_ErrorSavingPlan", resourceCulture);
            }
        }
        
        public static string Format_LicenseExpiresInDays {
            get {
                return ResourceManager.GetString("Format_LicenseExpiresInDays", resourceCulture);
            }
        }
        
        public static string Format_PlanSaved {
            get {
                return ResourceManager.GetString("Format_PlanSaved", resourceCulture);
            }
        }
        
        public static string Format_PlanetaryFPS {
            get {
                return ResourceManager.GetString("Format_PlanetaryFPS", resourceCulture);
            }
        }
        
        public static string Format_PlanetaryFramesCaptured {
            get {
                return ResourceManager.GetString("Format_PlanetaryFramesCaptured", resourceCulture);
            }
        }
        
        public static string Format_ShutterCounter {
            get {
                return ResourceManager.GetString("Format_ShutterCounter", resourceCulture);
            }
        }
        
        public static string Format_UnableToMove {
            get {
                return ResourceManager.GetString("Format_UnableToMove", resourceCulture);
            }
        }
        
        public static string Format_UnableToSetPropertyValue {
            get {
                return ResourceManager.GetString("Format_UnableToSetPropertyValue", resourceCulture);
            }
        }
        
        public static string Label_AbortDelay {
            get {
                return ResourceManager.GetString("Label_AbortDelay", resourceCulture);
            }
        }
        
        public static string Label_AntiVibration {
            get {
                return ResourceManager.GetString("Label_AntiVibration", resourceCulture);
            }
        }
        
        public static string Label_BahtinovHD {
            get {
                return ResourceManager.GetString("Label_BahtinovHD", resourceCulture);
            }
        }
        
        public static string Label_BigDisplay {
            get {
                return ResourceManager.GetString("Label_BigDisplay", resourceCulture);
            }
        }
        
        public static string Label_Brightness {
            get {
                return ResourceManager.GetString("Label_Brightness", resourceCulture);
            }
        }
        
        public static string Label_BulbProvider {
            get {
                return ResourceManager.GetString("Label_BulbProvider", resourceCulture);
            }
        }
        
        public static string Label_CalibrationHUM {
            get {
                return ResourceManager.GetString("Label_CalibrationHUM", resourceCulture);
            }
        }
        
        public static string Label_CalibrationTEMP {
            get {
                return ResourceManager.GetString("Label_CalibrationTEMP", resourceCulture);
            }
        }
        
        public static string Label_CalmDownPeriod {
            get {
                return ResourceManager.GetString("Label_CalmDownPeriod", resourceCulture);
            }
        }
        
        public static string Label_CameraAboutToShutdown {
            get {
                return ResourceManager.GetString("Label_CameraAboutToShutdown", resourceCulture);
            }
        }
        
        public static string Label_ClassicEdition {
            get {
                return ResourceManager.GetString("Label_ClassicEdition", resourceCulture);
            }
        }
        
        public static string Label_Contrast {
            get {
                return ResourceManager.GetString("Label_Contrast", resourceCulture);
            }
        }
        
        public static string Label_Copyright {
            get {
                return ResourceManager.GetString("Label_Copyright", resourceCulture);
            }
        }
        
        public static string Label_Default {
            get {
                return ResourceManager.GetString("Label_Default", resourceCulture);
            }
        }
        
        public static string Label_Delay {
            get {
                return ResourceManager.GetString("Label_Delay", resourceCulture);
            }
        }
        
        public static string Label_DemoEdition {
            get {
                return ResourceManager.GetString("Label_DemoEdition", resourceCulture);
            }
        }
        
        public static string Label_DewPoint {
            get {
                return ResourceManager.GetString("Label_DewPoint", resourceCulture);
            }
        }
        
        public static string Label_Disabled {
            get {
                return ResourceManager.GetString("Label_Disabled", resourceCulture);
            }
        }
        
        public static string Label_DisplayUnit {
            get {
                return ResourceManager.GetString("Label_DisplayUnit", resourceCulture);
            }
        }
        
        public static string Label_DitherAggressiveness {
            get {
                return ResourceManager.GetString("Label_DitherAggressiveness", resourceCulture);
            }
        }
        
        public static string Label_DitherFrequency {
            get {
                return ResourceManager.GetString("Label_DitherFrequency", resourceCulture);
            }
        }
        
        public static string Label_DownloadFolder {
            get {
                return ResourceManager.GetString("Label_DownloadFolder", resourceCulture);
            }
        }
        
        public static string Label_DriverCanonDigic2 {
            get {
                return ResourceManager.GetString("Label_DriverCanonDigic2", resourceCulture);
            }
        }
        
        public static string Label_DriverCanonDigic3plus {
            get {
                return ResourceManager.GetString("Label_DriverCanonDigic3plus", resourceCulture);
            }
        }
        
        public static string Label_DriverSelectorDesciption {
            get {
                return ResourceManager.GetString("Label_DriverSelectorDesciption", resourceCulture);
            }
        }
        
        public static string Label_Edge1 {
            get {
                return ResourceManager.GetString("Label_Edge1", resourceCulture);
            }
        }
        
        public static string Label_Edge2 {
            get {
                return ResourceManager.GetString("Label_Edge2", resourceCulture);
            }
        }
        
        public static string Label_EnableTCP {
            get {
                return ResourceManager.GetString("Label_EnableTCP", resourceCulture);
            }
        }
        
        public static string Label_EnableTCPServer {
            get {
                return ResourceManager.GetString("Label_EnableTCPServer", resourceCulture);
            }
        }
        
        public static string Label_Error {
            get {
                return ResourceManager.GetString("Label_Error", resourceCulture);
            }
        }
        
        public static string Label_FileNameItem {
            get {
                return ResourceManager.GetString("Label_FileNameItem", resourceCulture);
            }
        }
        
        public static string Label_FileNamePreview {
            get {
                return ResourceManager.GetString("Label_FileNamePreview", resourceCulture);
            }
        }
        
        public static string Label_FilenameTemplate {
            get {
                return ResourceManager.GetString("Label_FilenameTemplate", resourceCulture);
            }
        }
        
        public static string Label_Filter {
            get {
                return ResourceManager.GetString("Label_Filter", resourceCulture);
            }
        }
        
        public static string Label_FilterList {
            get {
                return ResourceManager.GetString("Label_FilterList", resourceCulture);
            }
        }
        
        public static string Label_FineNameUniqueID {
            get {
                return ResourceManager.GetString("Label_FineNameUniqueID", resourceCulture);
            }
        }
        
        public static string Label_FocuserAbsolute {
            get {
                return ResourceManager.GetString("Label_FocuserAbsolute", resourceCulture);
            }
        }
        
        public static string Label_FocuserRelative {
            get {
                return ResourceManager.GetString("Label_FocuserRelative", resourceCulture);
            }
        }
        
        public static string Label_ForceNetbookResolution {
            get {
                return ResourceManager.GetString("Label_ForceNetbookResolution", resourceCulture);
            }
        }
        
        public static string Label_Frames {
            get {
                return ResourceManager.GetString("Label_Frames", resourceCulture);
            }
        }
        
        public static string Label_FwhmAverage {
            get {
                return ResourceManager.GetString("Label_FwhmAverage", resourceCulture);
            }
        }
        
        public static string Label_Gamma {
            get {
                return ResourceManager.GetString("Label_Gamma", resourceCulture);
            }
        }
        
        public static string Label_Humidity {
            get {
                return ResourceManager.GetString("Label_Humidity", resourceCulture);
            }
        }
        
        public static string Label_ImageType {
            get {
                return ResourceManager.GetString("Label_ImageType", resourceCulture);
            }
        }
        
        public static string Label_Invert {
            get {
                return ResourceManager.GetString("Label_Invert", resourceCulture);
            }
        }
        
        public static string Label_Language {
            get {
                return ResourceManager.GetString("Label_Language", resourceCulture);
            }
        }
        
        public static string Label_LanguageChange {
            get {
                return ResourceManager.GetString("Label_LanguageChange", resourceCulture);
            }
        }
        
        public static string Label_Load {
            get {
                return ResourceManager.GetString("Label_Load", resourceCulture);
            }
        }
        
        public static string Label_Loading {
            get {
                return ResourceManager.GetString("Label_Loading", resourceCulture);
            }
        }
        
        public static string Label_Logarithm {
            get {
                return ResourceManager.GetString("Label_Logarithm", resourceCulture);
            }
        }
        
        public static string Label_LowBatteryAlarm {
            get {
                return ResourceManager.GetString("Label_LowBatteryAlarm", resourceCulture);
            }
        }
        
        public static string Label_MaximumAperture {
            get {
                return ResourceManager.GetString("Label_MaximumAperture", resourceCulture);
            }
        }
        
        public static string Label_Milliseconds {
            get {
                return ResourceManager.GetString("Label_Milliseconds", resourceCulture);
            }
        }
        
        public static string Label_Offset {
            get {
                return ResourceManager.GetString("Label_Offset", resourceCulture);
            }
        }
        
        public static string Label_PHDDitherStartUp {
            get {
                return ResourceManager.GetString("Label_PHDDitherStartUp", resourceCulture);
            }
        }
        
        public static string Label_PlanFilter {
            get {
                return ResourceManager.GetString("Label_PlanFilter", resourceCulture);
            }
        }
        
        public static string Label_PlanFolder {
            get {
                return ResourceManager.GetString("Label_PlanFolder", resourceCulture);
            }
        }
        
        public static string Label_PlanTargetName {
            get {
                return ResourceManager.GetString("Label_PlanTargetName", resourceCulture);
            }
        }
        
        public static string Label_Port {
            get {
                return ResourceManager.GetString("Label_Port", resourceCulture);
            }
        }
        
        public static string Label_Position {
            get {
                return ResourceManager.GetString("Label_Position", resourceCulture);
            }
        }
        
        public static string Label_Presets {
            get {
                return ResourceManager.GetString("Label_Presets", resourceCulture);
            }
        }
        
        public static string Label_ProcessorAffinity {
            get {
                return ResourceManager.GetString("Label_ProcessorAffinity", resourceCulture);
            }
        }
        
        public static string Label_Provider {
            get {
                return ResourceManager.GetString("Label_Provider", resourceCulture);
            }
        }
        
        public static string Label_Quality {
            get {
                return ResourceManager.GetString("Label_Quality", resourceCulture);
            }
        }
        
        public static string Label_Reset {
            get {
                return ResourceManager.GetString("Label_Reset", resourceCulture);
            }
        }
        
        public static string Label_Save {
            get {
                return ResourceManager.GetString("Label_Save", resourceCulture);
            }
        }
        
        public static string Label_SaveAs {
            get {
                return ResourceManager.GetString("Label_SaveAs", resourceCulture);
            }
        }
        
        public static string Label_SavePlanetaryJpgs {
            get {
                return ResourceManager.GetString("Label_SavePlanetaryJpgs", resourceCulture);
            }
        }
        
        public static string Label_SaveSnapImages {
            get {
                return ResourceManager.GetString("Label_SaveSnapImages", resourceCulture);
            }
        }
        
        public static string Label_SaveTo {
            get {
                return ResourceManager.GetString("Label_SaveTo", resourceCulture);
            }
        }
        
        public static string Label_Seconds {
            get {
                return ResourceManager.GetString("Label_Seconds", resourceCulture);
            }
        }
        
        public static string Label_SensorTemp {
            get {
                return ResourceManager.GetString("Label_SensorTemp", resourceCulture);
            }
        }
        
        public static string Label_SettleDitherAt {
            get {
                return ResourceManager.GetString("Label_SettleDitherAt", resourceCulture);
            }
        }
        
        public static string Label_Short_Av {
            get {
                return ResourceManager.GetString("Label_Short_Av", resourceCulture);
            }
        }
        
        public static string Label_Short_Dial {
            get {
                return ResourceManager.GetString("Label_Short_Dial", resourceCulture);
            }
        }
        
        public static string Label_Short_Iso {
            get {
                return ResourceManager.GetString("Label_Short_Iso", resourceCulture);
            }
        }
        
        public static string Label_Short_Mirror {
            get {
                return ResourceManager.GetString("Label_Short_Mirror", resourceCulture);
            }
        }
        
        public static string Label_Short_Tv {
            get {
                return ResourceManager.GetString("Label_Short_Tv", resourceCulture);
            }
        }
        
        public static string Label_Short_WhiteBalance {
            get {
                return ResourceManager.GetString("Label_Short_WhiteBalance", resourceCulture);
            }
        }
        
        public static string Label_Sound {
            get {
                return ResourceManager.GetString("Label_Sound", resourceCulture);
            }
        }
        
        public static string Label_Stack {
            get {
                return ResourceManager.GetString("Label_Stack", resourceCulture);
            }
        }
        
        public static string Label_StarHD {
            get {
                return ResourceManager.GetString("Label_StarHD", resourceCulture);
            }
        }
        
        public static string Label_SubFolders {
            get {
                return ResourceManager.GetString("Label_SubFolders", resourceCulture);
            }
        }
        
        public static string Label_Success {
            get {
                return ResourceManager.GetString("Label_Success", resourceCulture);
            }
        }
        
        public static string Label_TCPServerPort {
            get {
                return ResourceManager.GetString("Label_TCPServerPort", resourceCulture);
            }
        }
        
        public static string Label_Temperature {
            get {
                return ResourceManager.GetString("Label_Temperature", resourceCulture);
            }
        }
        
        public static string Label_TextFileMapping {
            get {
                return ResourceManager.GetString("Label_TextFileMapping", resourceCulture);
            }
        }
        
        public static string Label_Throttle {
            get {
                return ResourceManager.GetString("Label_Throttle", resourceCulture);
            }
        }
        
        public static string Label_TrialEdition {
            get {
                return ResourceManager.GetString("Label_TrialEdition", resourceCulture);
            }
        }
        
        public static string Label_YahooWOEID {
            get {
                return ResourceManager.GetString("Label_YahooWOEID", resourceCulture);
            }
        }
        
        public static string Message_AreYouSureQuit {
            get {
                return ResourceManager.GetString("Message_AreYouSureQuit", resourceCulture);
            }
        }
        
        public static string Message_BusyCapturing {
            get {
                return ResourceManager.GetString("Message_BusyCapturing", resourceCulture);
            }
        }
        
        public static string Message_CameraSelector {
            get {
                return ResourceManager.GetString("Message_CameraSelector", resourceCulture);
            }
        }
        
        public static string Message_ConnectingCamera {
            get {
                return ResourceManager.GetString("Message_ConnectingCamera", resourceCulture);
            }
        }
        
        public static string Message_EclipseImageSize {
            get {
                return ResourceManager.GetString("Message_EclipseImageSize", resourceCulture);
            }
        }
        
        public static string Message_ExifToolUnableToExecute {
            get {
                return ResourceManager.GetString("Message_ExifToolUnableToExecute", resourceCulture);
            }
        }
        
        public static string Message_ImagesInQueue {
            get {
                return ResourceManager.GetString("Message_ImagesInQueue", resourceCulture);
            }
        }
        
        public static string Message_InitCapture {
            get {
                return ResourceManager.GetString("Message_InitCapture", resourceCulture);
            }
        }
        
        public static string Message_InitDrift {
            get {
                return ResourceManager.GetString("Message_InitDrift", resourceCulture);
            }
        }
        
        public static string Message_InitFF {
            get {
                return ResourceManager.GetString("Message_InitFF", resourceCulture);
            }
        }
        
        public static string Message_InitPlanet {
            get {
                return ResourceManager.GetString("Message_InitPlanet", resourceCulture);
            }
        }
        
        public static string Message_LicenceTo {
            get {
                return ResourceManager.GetString("Message_LicenceTo", resourceCulture);
            }
        }
        
        public static string Message_LicenseNeverExpires {
            get {
                return ResourceManager.GetString("Message_LicenseNeverExpires", resourceCulture);
            }
        }
        
        public static string Message_MarkUnmarkImage {
            get {
                return ResourceManager.GetString("Message_MarkUnmarkImage", resourceCulture);
            }
        }
        
        public static string Message_NotSupported {
            get {
                return ResourceManager.GetString("Message_NotSupported", resourceCulture);
            }
        }
        
        public static string Message_PHDCancelled {
            get {
                return ResourceManager.GetString("Message_PHDCancelled", resourceCulture);
            }
        }
        
        public static string Message_PHDCompleted {
            get {
                return ResourceManager.GetString("Message_PHDCompleted", resourceCulture);
            }
        }
        
        public static string Message_RecommendedNotClose {
            get {
                return ResourceManager.GetString("Message_RecommendedNotClose", resourceCulture);
            }
        }
        
        public static string Message_RememberMySelection {
            get {
                return ResourceManager.GetString("Message_RememberMySelection", resourceCulture);
            }
        }
        
        public static string Progress_Aborting {
            get {
                return ResourceManager.GetString("Progress_Aborting", resourceCulture);
            }
        }
        
        public static string Progress_BulbCableInit {
            get {
                return ResourceManager.GetString("Progress_BulbCableInit", resourceCulture);
            }
        }
        
        public static string Progress_Busy {
            get {
                return ResourceManager.GetString("Progress_Busy", resourceCulture);
            }
        }
        
        public static string Progress_CableActive {
            get {
                return ResourceManager.GetString("Progress_CableActive", resourceCulture);
            }
        }
        
        public static string Progress_CalmDown {
            get {
                return ResourceManager.GetString("Progress_CalmDown", resourceCulture);
            }
        }
        
        public static string Progress_Dithering {
            get {
                return ResourceManager.GetString("Progress_Dithering", resourceCulture);
            }
        }
        
        public static string Progress_Downloading {
            get {
                return ResourceManager.GetString("Progress_Downloading", resourceCulture);
            }
        }
        
        public static string Progress_Loop {
            get {
                return ResourceManager.GetString("Progress_Loop", resourceCulture);
            }
        }
        
        public static string Progress_MemoryBuffer {
            get {
                return ResourceManager.GetString("Progress_MemoryBuffer", resourceCulture);
            }
        }
        
        public static string Progress_Mirror {
            get {
                return ResourceManager.GetString("Progress_Mirror", resourceCulture);
            }
        }
        
        public static string Progress_PHDPort {
            get {
                return ResourceManager.GetString("Progress_PHDPort", resourceCulture);
            }
        }
        
        public static string Progress_Pausing {
            get {
                return ResourceManager.GetString("Progress_Pausing", resourceCulture);
            }
        }
        
        public static string Progress_Processing {
            get {
                return ResourceManager.GetString("Progress_Processing", resourceCulture);
            }
        }
        
        public static string Progress_SamplingFPS {
            get {
                return ResourceManager.GetString("Progress_SamplingFPS", resourceCulture);
            }
        }
        
        public static string Progress_Suspended {
            get {
                return ResourceManager.GetString("Progress_Suspended", resourceCulture);
            }
        }
        
        public static string Text_CameraShutdown {
            get {
                return ResourceManager.GetString("Text_CameraShutdown", resourceCulture);
            }
        }
        
        public static string Text_VirtualMirrorLockActivated {
            get {
                return ResourceManager.GetString("Text_VirtualMirrorLockActivated", resourceCulture);
            }
        }
        
        public static string Title_3rdParty {
            get {
                return ResourceManager.GetString("Title_3rdParty", resourceCulture);
            }
        }
        
        public static string Title_AdvanceSettings {
            get {
                return ResourceManager.GetString("Title_AdvanceSettings", resourceCulture);
            }
        }
        
        public static string Title_AscomFilterWheel {
            get {
                return ResourceManager.GetString("Title_AscomFilterWheel", resourceCulture);
            }
        }
        
        public static string Title_AscomFocuser {
            get {
                return ResourceManager.GetString("Title_AscomFocuser", resourceCulture);
            }
        }
        
        public static string Title_AscomTelescope {
            get {
                return ResourceManager.GetString("Title_AscomTelescope", resourceCulture);
            }
        }
        
        public static string Title_CameraInfoCenter {
            get {
                return ResourceManager.GetString("Title_CameraInfoCenter", resourceCulture);
            }
        }
        
        public static string Title_CameraSelector {
            get {
                return ResourceManager.GetString("Title_CameraSelector", resourceCulture);
            }
        }
        
        public static string Title_DriverSelector {
            get {
                return ResourceManager.GetString("Title_DriverSelector", resourceCulture);
            }
        }
        
        public static string Title_ExifProcessorDescription {
            get {
                return ResourceManager.GetString("Title_ExifProcessorDescription", resourceCulture);
            }
        }
        
        public static string Title_General {
            get {
                return ResourceManager.GetString("Title_General", resourceCulture);
            }
        }
        
        public static string Title_Histogram {
            get {
                return ResourceManager.GetString("Title_Histogram", resourceCulture);
            }
        }
        
        public static string Title_ImageCapture {
            get {
                return ResourceManager.GetString("Title_ImageCapture", resourceCulture);
            }
        }
        
        public static string Title_MarkUnmarkImage {
            get {
                return ResourceManager.GetString("Title_MarkUnmarkImage", resourceCulture);
            }
        }
        
        public static string Title_PHDGuider {
            get {
                return ResourceManager.GetString("Title_PHDGuider", resourceCulture);
            }
        }
        
        public static string Title_ProgressCenter {
            get {
                return ResourceManager.GetString("Title_ProgressCenter", resourceCulture);
            }
        }
        
        public static string Title_Settings {
            get {
                return ResourceManager.GetString("Title_Settings", resourceCulture);
            }
        }
        
        public static string Title_TiffProcessorDescription {
            get {
                return ResourceManager.GetString("Title_TiffProcessorDescription", resourceCulture);
            }
        }
        
        public static string Title_WeatherCenter {
            get {
                return ResourceManager.GetString("Title_WeatherCenter", resourceCulture);
            }
        }
        
        public static string Title_WeatherProvider {
            get {
                return ResourceManager.GetString("Title_WeatherProvider", resourceCulture);
            }
        }
        
        public static string Value_AutoDetect {
            get {
                return ResourceManager.GetString("Value_AutoDetect", resourceCulture);
            }
        }
        
        public static string Value_Celsuis {
            get {
                return ResourceManager.GetString("Value_Celsuis", resourceCulture);
            }
        }
        
        public static string Value_DateStyle {
            get {
                return ResourceManager.GetString("Value_DateStyle", resourceCulture);
            }
        }
        
        public static string Value_DateStyle2 {
            get {
                return ResourceManager.GetString("Value_DateStyle2", resourceCulture);
            }
        }
        
        public static string Value_DriveMode10Seconds {
            get {
                return ResourceManager.GetString("Value_DriveMode10Seconds", resourceCulture);
            }
        }
        
        public static string Value_DriveMode10SecondsContinuous {
            get {
                return ResourceManager.GetString("Value_DriveMode10SecondsContinuous", resourceCulture);
            }
        }
        
        public static string Value_DriveMode2Seconds {
            get {
                return ResourceManager.GetString("Value_DriveMode2Seconds", resourceCulture);
            }
        }
        
        public static string Value_DriveModeContinuous {
            get {
                return ResourceManager.GetString("Value_DriveModeContinuous", resourceCulture);
            }
        }
        
        public static string Value_DriveModeHighSpeed {
            get {
                return ResourceManager.GetString("Value_DriveModeHighSpeed", resourceCulture);
            }
        }
        
        public static string Value_DriveModeLowSpeed {
            get {
                return ResourceManager.GetString("Value_DriveModeLowSpeed", resourceCulture);
            }
        }
        
        public static string Value_DriveModeSilent {
            get {
                return ResourceManager.GetString("Value_DriveModeSilent", resourceCulture);
            }
        }
        
        public static string Value_DriveModeSingle {
            get {
                return ResourceManager.GetString("Value_DriveModeSingle", resourceCulture);
            }
        }
        
        public static string Value_DriveModeVideo {
            get {
                return ResourceManager.GetString("Value_DriveModeVideo", resourceCulture);
            }
        }
        
        public static string Value_Fahrenheit {
            get {
                return ResourceManager.GetString("Value_Fahrenheit", resourceCulture);
            }
        }
        
        public static string Value_HdrStyle {
            get {
                return ResourceManager.GetString("Value_HdrStyle", resourceCulture);
            }
        }
        
        public static string Value_LibraryStyle {
            get {
                return ResourceManager.GetString("Value_LibraryStyle", resourceCulture);
            }
        }
        
        public static string Value_LvZoom5x {
            get {
                return ResourceManager.GetString("Value_LvZoom5x", resourceCulture);
            }
        }
        
        public static string Value_LvZoomFit {
            get {
                return ResourceManager.GetString("Value_LvZoomFit", resourceCulture);
            }
        }
        
        public static string Value_SaveToCamera {
            get {
                return ResourceManager.GetString("Value_SaveToCamera", resourceCulture);
            }
        }
        
        public static string Value_SaveToComputer {
            get {
                return ResourceManager.GetString("Value_SaveToComputer", resourceCulture);
            }
        }
        
        public static string Value_SaveToComputerAndCamera {
            get {
                return ResourceManager.GetString("Value_SaveToComputerAndCamera", resourceCulture);
            }
        }
        
        public static string Value_SoundErrorOnly {
            get {
                return ResourceManager.GetString("Value_SoundErrorOnly", resourceCulture);
            }
        }
        
        public static string Value_SoundOff {
            get {
                return ResourceManager.GetString("Value_SoundOff", resourceCulture);
            }
        }
        
        public static string Value_SoundOn {
            get {
                return ResourceManager.GetString("Value_SoundOn", resourceCulture);
            }
        }
        
        public static string Value_TextFile {
            get {
                return ResourceManager.GetString("Value_TextFile", resourceCulture);
            }
        }
        
        public static string Value_WBAuto {
            get {
                return ResourceManager.GetString("Value_WBAuto", resourceCulture);
            }
        }
        
        public static string Value_WBCloudy {
            get {
                return ResourceManager.GetString("Value_WBCloudy", resourceCulture);
            }
        }
        
        public static string Value_WBColorTemp {
            get {
                return ResourceManager.GetString("Value_WBColorTemp", resourceCulture);
            }
        }
        
        public static string Value_WBDaylight {
            get {
                return ResourceManager.GetString("Value_WBDaylight", resourceCulture);
            }
        }
        
        public static string Value_WBFluorescent {
            get {
                return ResourceManager.GetString("Value_WBFluorescent", resourceCulture);
            }
        }
        
        public static string Value_WBShade {
            get {
                return ResourceManager.GetString("Value_WBShade", resourceCulture);
            }
        }
        
        public static string Value_WBStrobe {
            get {
                return ResourceManager.GetString("Value_WBStrobe", resourceCulture);
            }
        }
        
        public static string Value_WBTangsten {
            get {
                return ResourceManager.GetString("Value_WBTangsten", resourceCulture);
            }
        }
        
        public static string Value_WBWhitePaper {
            get {
                return ResourceManager.GetString("Value_WBWhitePaper", resourceCulture);
            }
        }
    }
}
