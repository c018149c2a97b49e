/*
 * Defines the repository item behind TextEditPlus and registers the editor and item pair under one
 * name with DevExpress, using the standard text edit view info and painter. It carries one extra
 * setting, UseDefaultMode, which starts true and is copied when one item is assigned from another.
 */
using System.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace ObbeDex.Controls.ABase
{
    [UserRepositoryItem("RegisterCustomTextEdit")]
    public class RepositoryItemCustomTextEdit : RepositoryItemTextEdit
    {
        public const string CustomTextEditName = "CustomTextEdit";
        private bool _useDefaultMode;

        static RepositoryItemCustomTextEdit()
        {
            RegisterCustomTextEdit();
        }

        public RepositoryItemCustomTextEdit()
        {
            _useDefaultMode = true;
        }

        public override string EditorTypeName
        {
            get { return RepositoryItemCustomTextEdit.CustomTextEditName; }
        }

        public static void RegisterCustomTextEdit()
        {
            // Adds the editor name, editor type, item type, view info and painter to the global
            // editor registry; both static constructors call this.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
                CustomTextEditName,
                typeof(TextEditPlus),
                typeof(RepositoryItemCustomTextEdit),
                typeof(TextEditViewInfo),
                new TextEditPainter(),
                true,
                (Image)null));
        }

        public bool UseDefaultMode
        {
            get { return _useDefaultMode; }
            set
            {
                // Returning on an unchanged value avoids a needless properties-changed
                // notification.
                if (_useDefaultMode == value)
                {
                    return;
                }
                _useDefaultMode = value;
                OnPropertiesChanged();
            }
        }

        public override void Assign(RepositoryItem item)
        {
            // BeginUpdate and EndUpdate batch the change notifications from the base copy and the
            // field copy; when the source is another item type, only the base settings are copied.
            BeginUpdate();
            try
            {
                base.Assign(item);
                RepositoryItemCustomTextEdit e = item as RepositoryItemCustomTextEdit;
                if (e == null)
                {
                    return;
                }
                _useDefaultMode = e.UseDefaultMode;
            }
            finally
            {
                EndUpdate();
            }
        }
    }
}
