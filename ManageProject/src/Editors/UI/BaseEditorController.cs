/*
 * Shared base for editor controllers: derived constructors assign view, and View and Dock forward
 * to the control behind it. Before view is set, View returns null and setting Dock does nothing.
 */
using System.Windows.Forms;

namespace ManageProject.Editors.UI
{
    public abstract class BaseEditorController : IEditorController
    {
        #region Members

        protected IEditorView view;
        #endregion


        #region IEditorController Members

        public System.Windows.Forms.Control View
        {
            get 
            {
                if (view != null)
                {
                    return view.View;
                }
                return null;
            }
        }

        public DockStyle Dock
        {
            set
            {
                if(view!=null)
                {
                    view.View.Dock = value;
                }
            }
        }

        #endregion
    }
}
