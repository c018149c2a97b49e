/*
 * Stands in for DevExpress.Utils (DevExpress XtraEditors): the appearance, shortcut, format and
 * tooltip types the project's editors set. They are plain data; BaseEdit reads the appearances when
 * it paints and hands the colours and font to its Windows Forms control.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
    }

    public class AppearanceObject
    {
        private readonly AppearanceOptions _options = new AppearanceOptions();

        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }

        public AppearanceOptions Options
        {
            get { return _options; }
        }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key)
        {
        }
    }

    public enum FormatType
    {
        None,
        Numeric
    }

    public class FormatInfo
    {
        public string FormatString { get; set; }
        public FormatType FormatType { get; set; }
    }

    public class SuperToolTip
    {
    }
}
