/*
 * Stands in for DevExpress.LookAndFeel (DevExpress XtraEditors): the look-and-feel settings the
 * project's editors write. Plain data; the Windows Forms controls underneath draw in their own style.
 */
namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle
    {
        UltraFlat,
        Skin
    }

    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }
    }
}
