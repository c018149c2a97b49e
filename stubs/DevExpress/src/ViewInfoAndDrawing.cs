/*
 * Stands in for DevExpress.XtraEditors.ViewInfo and DevExpress.XtraEditors.Drawing (DevExpress
 * XtraEditors): the view-info and painter types named when an editor is registered. The Windows
 * Forms controls under the editors draw themselves, so these carry nothing.
 */
namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseEditViewInfo { }
    public class TextEditViewInfo : BaseEditViewInfo { }
    public class ButtonEditViewInfo : TextEditViewInfo { }
    public class BaseSpinEditViewInfo : ButtonEditViewInfo { }
    public class ComboBoxViewInfo : ButtonEditViewInfo { }
    public class MemoEditViewInfo : TextEditViewInfo { }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class BaseEditPainter { }
    public class TextEditPainter : BaseEditPainter { }
    public class ButtonEditPainter : TextEditPainter { }
    public class MemoEditPainter : TextEditPainter { }
}
