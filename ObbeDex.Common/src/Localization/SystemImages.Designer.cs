namespace ObbeDex.Common.Localization {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class SystemImages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SystemImages() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObbeDex.Common.Localization.SystemImages", typeof(SystemImages).Assembly);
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
        
        public static System.Drawing.Bitmap BatteryAC {
            get {
                object obj = ResourceManager.GetObject("BatteryAC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap BatteryS2B0 {
            get {
                object obj = ResourceManager.GetObject("BatteryS2B0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap BatteryS2B1 {
            get {
                object obj = ResourceManager.GetObject("BatteryS2B1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap BatteryS2B2 {
            get {
                object obj = ResourceManager.GetObject("BatteryS2B2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap BatteryS3B0 {
            get {
                object obj = ResourceManager.GetObject("BatteryS3B0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap BatteryS3B1 {
            get {
                object obj = ResourceManager.GetObject("BatteryS3B1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap BatteryS3B2 {
            get {
                object obj = ResourceManager.GetObject("BatteryS3B2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap BatteryS3B3 {
            get {
                object obj = ResourceManager.GetObject("BatteryS3B3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap BatteryS4B0 {
            get {
                object obj = ResourceManager.GetObject("BatteryS4B0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap BatteryS4B1 {
            get {
                object obj = ResourceManager.GetObject("BatteryS4B1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap BatteryS4B2 {
            get {
                object obj = ResourceManager.GetObject("BatteryS4B2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap BatteryS4B3 {
            get {
                object obj = ResourceManager.GetObject("BatteryS4B3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap BatteryS4B4 {
            get {
                object obj = ResourceManager.GetObject("BatteryS4B4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap CheckMark {
            get {
                object obj = ResourceManager.GetObject("CheckMark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_DialADep {
            get {
                object obj = ResourceManager.GetObject("Image_DialADep", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_DialAv {
            get {
                object obj = ResourceManager.GetObject("Image_DialAv", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_DialBulb {
            get {
                object obj = ResourceManager.GetObject("Image_DialBulb", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_DialC {
            get {
                object obj = ResourceManager.GetObject("Image_DialC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_DialCloseUp {
            get {
                object obj = ResourceManager.GetObject("Image_DialCloseUp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_DialCreativeAuto {
            get {
                object obj = ResourceManager.GetObject("Image_DialCreativeAuto", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_DialDep {
            get {
                object obj = ResourceManager.GetObject("Image_DialDep", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_DialFlashOff {
            get {
                object obj = ResourceManager.GetObject("Image_DialFlashOff", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_DialGreen {
            get {
                object obj = ResourceManager.GetObject("Image_DialGreen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_DialLandscape {
            get {
                object obj = ResourceManager.GetObject("Image_DialLandscape", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_DialLock {
            get {
                object obj = ResourceManager.GetObject("Image_DialLock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_DialManual {
            get {
                object obj = ResourceManager.GetObject("Image_DialManual", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_DialNightPortrait {
            get {
                object obj = ResourceManager.GetObject("Image_DialNightPortrait", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_DialPortrait {
            get {
                object obj = ResourceManager.GetObject("Image_DialPortrait", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_DialProgram {
            get {
                object obj = ResourceManager.GetObject("Image_DialProgram", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_DialSports {
            get {
                object obj = ResourceManager.GetObject("Image_DialSports", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_DialTv {
            get {
                object obj = ResourceManager.GetObject("Image_DialTv", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_OFF {
            get {
                object obj = ResourceManager.GetObject("Image_OFF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_ON {
            get {
                object obj = ResourceManager.GetObject("Image_ON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_LJ {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_LJ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_LJF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_LJF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_LJN {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_LJN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_LR {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_LR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_LRLJ {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_LRLJ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_LRLJF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_LRLJF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_LRLJN {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_LRLJN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_LRM1J {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_LRM1J", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_LRM2J {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_LRM2J", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_LRMJF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_LRMJF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_LRMJN {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_LRMJN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_LRS1JF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_LRS1JF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_LRS1JN {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_LRS1JN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_LRS2JF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_LRS2JF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_LRS3JF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_LRS3JF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_LRSJ {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_LRSJ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_LRSJF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_LRSJF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_LRSJN {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_LRSJN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_M1J {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_M1J", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_M2J {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_M2J", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_MJF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_MJF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_MJN {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_MJN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_MR {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_MR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_MRLJ {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_MRLJ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_MRLJF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_MRLJF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_MRLJN {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_MRLJN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_MRM1J {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_MRM1J", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_MRM2J {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_MRM2J", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_MRMJF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_MRMJF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_MRMJN {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_MRMJN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_MRS1JF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_MRS1JF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_MRS1JN {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_MRS1JN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_MRS2JF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_MRS2JF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_MRS2JN {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_MRS2JN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_MRS3JF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_MRS3JF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_MRSJ {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_MRSJ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_MRSJF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_MRSJF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_MRSJN {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_MRSJN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_S1JF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_S1JF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_S1JN {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_S1JN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_S2JF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_S2JF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_S3JF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_S3JF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_SJ {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_SJ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_SJF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_SJF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_SJN {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_SJN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_SR {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_SR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_SRLJ {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_SRLJ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_SRLJF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_SRLJF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_SRLJN {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_SRLJN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_SRM1J {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_SRM1J", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_SRM2J {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_SRM2J", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_SRMJF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_SRMJF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_SRMJN {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_SRMJN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_SRS1JF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_SRS1JF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_SRS1JN {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_SRS1JN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_SRS2JF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_SRS2JF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_SRS3JF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_SRS3JF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_SRSJ {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_SRSJ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_SRSJF {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_SRSJF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_Quality_SRSJN {
            get {
                object obj = ResourceManager.GetObject("Image_Quality_SRSJN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_WbAWB {
            get {
                object obj = ResourceManager.GetObject("Image_WbAWB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_WbCloudy {
            get {
                object obj = ResourceManager.GetObject("Image_WbCloudy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_WbCustom {
            get {
                object obj = ResourceManager.GetObject("Image_WbCustom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_WbDaylight {
            get {
                object obj = ResourceManager.GetObject("Image_WbDaylight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_WbFlash {
            get {
                object obj = ResourceManager.GetObject("Image_WbFlash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_WbFluorescent {
            get {
                object obj = ResourceManager.GetObject("Image_WbFluorescent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_WbShade {
            get {
                object obj = ResourceManager.GetObject("Image_WbShade", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Image_WbTungsten {
            get {
                object obj = ResourceManager.GetObject("Image_WbTungsten", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
