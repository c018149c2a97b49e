/*
 * Stands in for DevExpress.XtraEditors.TextEdit and MemoEdit (DevExpress XtraEditors): a text editor
 * on a Windows Forms TextBox (multi-line for MemoEdit). EditValue is the text; typing in the box sets
 * it. Properties.ReadOnly and CharacterCasing go to the TextBox.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TextEdit : BaseEdit
    {
        public override string EditorTypeName
        {
            get { return "TextEdit"; }
        }

        public new RepositoryItemTextEdit Properties
        {
            get { return (RepositoryItemTextEdit)base.Properties; }
        }

        protected override Control CreateInnerControl()
        {
            var textBox = (TextBox)base.CreateInnerControl();
            textBox.TextChanged += (sender, e) => TakeValueFromUser(textBox.Text);
            return textBox;
        }

        protected override void ApplySettings()
        {
            var textBox = InnerControl as TextBox;
            if (textBox == null) return;
            textBox.ReadOnly = IsTextReadOnly;
            textBox.CharacterCasing = Properties.CharacterCasing;
        }

        protected virtual bool IsTextReadOnly
        {
            get { return Properties.ReadOnly; }
        }
    }

    public class MemoEdit : TextEdit
    {
        public override string EditorTypeName
        {
            get { return "MemoEdit"; }
        }

        public new RepositoryItemMemoEdit Properties
        {
            get { return (RepositoryItemMemoEdit)base.Properties; }
        }

        protected override Control CreateInnerControl()
        {
            var textBox = (TextBox)base.CreateInnerControl();
            textBox.Multiline = true;
            textBox.AcceptsReturn = true;
            textBox.ScrollBars = ScrollBars.Vertical;
            return textBox;
        }
    }
}
