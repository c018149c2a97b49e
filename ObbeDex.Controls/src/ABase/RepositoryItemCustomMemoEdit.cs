/*
 * Defines the repository item behind MemoEditPlus and registers the pair with DevExpress under one
 * type name. Its UseDefaultMode flag raises change notifications and is carried over when settings
 * are copied with Assign.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;

namespace ObbeDex.Controls.ABase
{
    [UserRepositoryItem("RegisterCustomMemoEdit")]
    public class RepositoryItemCustomMemoEdit : DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit
    {
        #region Fields (1) 

        /// <summary>
        /// Both EditorTypeName overrides and the registration must use this exact value.
        /// </summary>
        public const string CustomMemoEditName = "CustomMemoEdit";
        private bool _useDefaultMode;

        #endregion Fields 

        #region Constructors (2) 

        static RepositoryItemCustomMemoEdit()
        {
			RegisterCustomMemoEdit();
        }

        public RepositoryItemCustomMemoEdit()
        {
			_useDefaultMode = true;
        }

        #endregion Constructors 

        #region Properties (2) 

        public override string EditorTypeName
        {
            get { return CustomMemoEditName; }
        }

        public bool UseDefaultMode
        {
            get { return _useDefaultMode; }
            set
            {
                // Setting the same value returns early, so no change notification fires.
                if (_useDefaultMode == value) return;

                _useDefaultMode = value;
                OnPropertiesChanged();
            }
        }

        #endregion Properties 

        #region Methods (3) 

        public static void RegisterCustomMemoEdit()
        {
            // Binds the name to MemoEditPlus, this item type, and the stock memo view info and
            // painter.
            EditorRegistrationInfo.Default.Editors.Add(
                new EditorClassInfo(
                    CustomMemoEditName,
                    typeof(MemoEditPlus),
                    typeof(RepositoryItemCustomMemoEdit),
                    typeof(MemoEditViewInfo),
                    new MemoEditPainter(),
                    true, null)
            );
        }

        public override void Assign(RepositoryItem item)
        {
            // BeginUpdate, with EndUpdate in finally, batches the base copy's notifications, and
            // the early return for a foreign item type still reaches EndUpdate.
            BeginUpdate();
            try
            {
                base.Assign(item);

                var source = item as RepositoryItemCustomMemoEdit;
                if (source == null) return;
                _useDefaultMode = source.UseDefaultMode;
            }
            finally
            {
                EndUpdate();
            }
        }

        #endregion Methods 
    }
}
