/*
 * Base contract for editor views: a write-only caption and edit flag, the hosted control, and a
 * propertyValueChanged event that carries ChangePropertyValueEventArgs. OnPropertyChanged takes
 * the new value as an untyped object.
 */
using System;
using System.Windows.Forms;
namespace ManageProject.Editors.UI
{
    public interface IEditorView
    {
        string Caption
        {
            set;
        }

        Control View
        {
            get;
        }

        bool AllowEdit
        {
            set;
        }

        event EventHandler<ChangePropertyValueEventArgs> propertyValueChanged;
        void OnPropertyChanged(object _newValue);
    }
}
