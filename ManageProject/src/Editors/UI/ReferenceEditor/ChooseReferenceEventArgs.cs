/*
 * Event data carrying a reference string, with Cancel inherited from CancelEventArgs.
 */
using ValroRo.SiteModel.pages.xml;
using System.ComponentModel;

namespace ManageProject.Editors.UI.ReferenceEditor
{
    public class ChooseReferenceEventArgs : CancelEventArgs
    {
        public string Reference { get; set; }
    }
}
