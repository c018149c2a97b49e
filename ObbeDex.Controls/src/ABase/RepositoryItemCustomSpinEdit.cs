/*
 * Defines and registers the repository item that carries SpinEditPlus's settings. Registration
 * links the "CustomSpinEdit" name to SpinEditPlus, this item type, the spin-edit view info and a
 * button-edit painter. It adds one boolean option, UseDefaultMode, which starts true. Changes to
 * the option raise a properties-changed notification, and Assign copies it between items.
 */
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using System.Drawing;

namespace ObbeDex.Controls.ABase {
    /// <summary>
    /// The attribute names the static method that performs registration.
    /// </summary>
    [UserRepositoryItem("RegisterCustomSpinEdit")]
    public class RepositoryItemCustomSpinEdit : RepositoryItemSpinEdit {
        #region constants...
        //********************************
        // CustomSpinEditName
        //********************************
        public const string CustomSpinEditName = "CustomSpinEdit";
        #endregion

        #region private fields...
        //********************************
        // _useDefaultMode
        //********************************
        private bool _useDefaultMode;
        #endregion

        #region static constructor
        /// <summary>
        /// Running registration here ensures the name is registered before any item of this type is
        /// created.
        /// </summary>
        static RepositoryItemCustomSpinEdit() { RegisterCustomSpinEdit(); }
        #endregion

        #region public constructors...
        //********************************
        // RepositoryItemCustomSpinEdit
        //********************************
        public RepositoryItemCustomSpinEdit() { _useDefaultMode = true; }
        #endregion

        #region public override properties...
        //********************************
        // EditorTypeName
        //********************************
        public override string EditorTypeName {
            get {
                // Both the registration and SpinEditPlus.EditorTypeName resolve through this same
                // name.
                return CustomSpinEditName;
            }
        }
        #endregion

        #region public static methods...
        //********************************
        // RegisterCustomSpinEdit
        //********************************
        public static void RegisterCustomSpinEdit() {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(CustomSpinEditName, typeof(SpinEditPlus), typeof(RepositoryItemCustomSpinEdit), typeof(BaseSpinEditViewInfo), new ButtonEditPainter(), true, (Image)null));
        }
        #endregion

        #region public properties...
        //********************************
        // UseDefaultMode
        //********************************
        public bool UseDefaultMode {
            get { return _useDefaultMode; }
            set {
                // Assigning the value it already holds returns early, so OnPropertiesChanged fires
                // only on a real change.
                if (_useDefaultMode == value) {
                    return;
                }
                _useDefaultMode = value;
                OnPropertiesChanged();
            }
        }

        #endregion public properties...
        #region public methods...
        //********************************
        // Assign
        //********************************
        public override void Assign(RepositoryItem item) {
            // BeginUpdate and EndUpdate batch change notifications, and the finally block closes
            // the update even on the early return for a source of another type.
            BeginUpdate();
            try {
                base.Assign(item);
                RepositoryItemCustomSpinEdit source = item as RepositoryItemCustomSpinEdit;
                if (source == null) {
                    return;
                }
                // The field is written directly, so no separate properties-changed call is made
                // inside the update.
                _useDefaultMode = source.UseDefaultMode;
            } finally {
                EndUpdate();
            }
        }
        #endregion
    }
}
