/*
 * Registers a drop-down list editor with the DevExpress editor registry and holds its settings.
 * The static constructor registers it once for the type, EditorTypeName returns the same
 * registered name, and Assign copies UseDefaultMode along with the base settings.
 */
using ObbeDex.Common;
using ObbeDex.Common.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace ObbeDex.Controls.ABase
{
    [UserRepositoryItem("RegisterCustomComboBoxEdit")]
    public class RepositoryItemCustomComboBoxEdit : RepositoryItemComboBox
    {
        // Methods static
        static RepositoryItemCustomComboBoxEdit()
        {
            RepositoryItemCustomComboBoxEdit.RegisterCustomComboBoxEdit();
        }

        public RepositoryItemCustomComboBoxEdit() {                   
            _useDefaultMode = true;
        }
        
        // Properties
        public override string EditorTypeName
        {
            get
            {
                return CustomComboBoxEditName;
            }
        }

        public static void RegisterCustomComboBoxEdit()
        {
            // Pairs the name with ComboBoxEditPlus as the editor, this class as its settings,
            // ComboBoxViewInfo and a ButtonEditPainter, so the editor can be created by name.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(CustomComboBoxEditName, typeof(ComboBoxEditPlus), typeof(RepositoryItemCustomComboBoxEdit), typeof(ComboBoxViewInfo), new ButtonEditPainter(), true, null));
        }

        // Fields
        public const string CustomComboBoxEditName = "CustomComboBoxEdit";

        private bool _useDefaultMode;
        
        // Properties
        public bool UseDefaultMode
        {
            get
            {                
                return _useDefaultMode;
            }
            set
            {
                // Skipping an equal value avoids a needless OnPropertiesChanged notice.
                if (_useDefaultMode == value) return;                                         
                _useDefaultMode = value;                
                OnPropertiesChanged();
            }
        }
        
        // Methods
        public override void Assign(RepositoryItem item)
        {
            // BeginUpdate and EndUpdate batch the change notices, and finally runs EndUpdate even
            // on an early return or an exception.
            BeginUpdate();
            try
            {
                base.Assign(item);
                RepositoryItemCustomComboBoxEdit source = item as RepositoryItemCustomComboBoxEdit;
                // A source of another item type copies only the base settings and leaves this flag
                // as it was.
                if (source == null)
                {
                    return;
                }
                // Setting the field rather than the property means no separate notice fires for
                // it.
                _useDefaultMode = source.UseDefaultMode;
            }
            finally
            {
                EndUpdate();
            }
        }
    }
}
