/*
 * List editor view whose items travel as an untyped ArrayList. Delete, add, edit, move up, move
 * down, multi-upload and paste are each raised as a separate event with ChangeListValueEventArgs.
 * A write-only AllowMultiCreation flag is set on the view.
 */
using System;
using System.Collections;

namespace ManageProject.Editors.UI.ListEditor
{
    public interface IListEditorView : IEditorView
    {
        ArrayList Value { get; set; }

        event EventHandler<ChangeListValueEventArgs> deleteItem;
        event EventHandler<ChangeListValueEventArgs> addItem;
        event EventHandler<ChangeListValueEventArgs> editItem;
        event EventHandler<ChangeListValueEventArgs> moveUpItem;
        event EventHandler<ChangeListValueEventArgs> moveDownItem;
        event EventHandler<ChangeListValueEventArgs> multiUpload;
        event EventHandler<ChangeListValueEventArgs> paste;

        bool AllowMultiCreation { set; }
    }
}
