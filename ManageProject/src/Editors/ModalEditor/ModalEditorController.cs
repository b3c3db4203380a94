/*
 * Shows a BaseXMLClass object in a modal form that holds a ClassEditor for it, sizes the form to
 * the editor, and returns true only when the dialog closes with OK.
 */
using System;
using ManageProject.Editors;
using ValroRo.SiteModel;
using System.Windows.Forms;
using System.Drawing;
using ManageProject.Helpers;

namespace ManageProject.Editors.ModalEditor
{
    public class ModalEditorController : IModalEditorController
    {
        private BaseXMLClass editingObject;

        public bool Edit(BaseXMLClass _editingObject)
        {
            // The form height is the editor's height capped at 615, plus 75: an editor 400 high
            // gives a 475 form, one 900 high gives 690, and the taller editor then scrolls or
            // clips inside the docked space.
            int formHeight = 615;
            IModalEditorView view = new ModalEditorView();
            editingObject = _editingObject;
            view.Caption = String.Format("Edit object - {0}", ReflectionHelper.GetClassName(_editingObject));
            IClassEditor mainEditor = new ClassEditor(editingObject);
            if (mainEditor.View.Size.Height < formHeight)
            {
                formHeight = mainEditor.View.Size.Height;
            }
            (view as Form).Size = new Size((view as Form).Size.Width, formHeight + 75);
            
            mainEditor.View.Parent = view.Container;
            mainEditor.Dock = DockStyle.Fill;
            
            if (view.Run() == DialogResult.OK)
            {
                return true;
            }
            return false;
        }
    }
}
