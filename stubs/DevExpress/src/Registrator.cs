/*
 * Stands in for DevExpress.XtraEditors.Registrator (DevExpress XtraEditors): the registry that pairs
 * an editor name with its repository item type. BaseEdit looks its EditorTypeName up here and creates
 * its Properties from the registered item type. The built-in editors are registered at start; a
 * registration under a name already present replaces it (the project registers each custom editor
 * from two static constructors).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Registrator
{
    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registerMethodName)
        {
        }
    }

    public class EditorClassInfo
    {
        /// <summary>
        /// This stub keeps only the name and the repository item type and drops the editor type,
        /// view info type, painter and image, which DevExpress keeps on the registration.
        /// </summary>
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, Image image)
        {
            Name = name;
            PropertiesType = propertiesType;
        }

        public string Name { get; private set; }
        public Type PropertiesType { get; private set; }
    }

    public class EditorClassInfoCollection
    {
        private readonly Dictionary<string, EditorClassInfo> _items = new Dictionary<string, EditorClassInfo>();

        public void Add(EditorClassInfo info)
        {
            lock (_items)
            {
                _items[info.Name] = info;
            }
        }

        internal EditorClassInfo this[string name]
        {
            get
            {
                lock (_items)
                {
                    EditorClassInfo info;
                    return _items.TryGetValue(name, out info) ? info : null;
                }
            }
        }
    }

    public class EditorRegistrationInfo
    {
        private static readonly EditorRegistrationInfo _default = new EditorRegistrationInfo();
        private readonly EditorClassInfoCollection _editors = new EditorClassInfoCollection();

        /// <summary>
        /// Only these five editors are registered at start in this stub, while DevExpress registers
        /// all of its built-in editors.
        /// </summary>
        private EditorRegistrationInfo()
        {
            _editors.Add(new EditorClassInfo("TextEdit", typeof(TextEdit), typeof(RepositoryItemTextEdit), typeof(TextEditViewInfo), new TextEditPainter(), true, null));
            _editors.Add(new EditorClassInfo("ButtonEdit", typeof(ButtonEdit), typeof(RepositoryItemButtonEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter(), true, null));
            _editors.Add(new EditorClassInfo("SpinEdit", typeof(SpinEdit), typeof(RepositoryItemSpinEdit), typeof(BaseSpinEditViewInfo), new ButtonEditPainter(), true, null));
            _editors.Add(new EditorClassInfo("ComboBoxEdit", typeof(ComboBoxEdit), typeof(RepositoryItemComboBox), typeof(ComboBoxViewInfo), new ButtonEditPainter(), true, null));
            _editors.Add(new EditorClassInfo("MemoEdit", typeof(MemoEdit), typeof(RepositoryItemMemoEdit), typeof(MemoEditViewInfo), new MemoEditPainter(), true, null));
        }

        public static EditorRegistrationInfo Default
        {
            get { return _default; }
        }

        public EditorClassInfoCollection Editors
        {
            get { return _editors; }
        }
    }
}
