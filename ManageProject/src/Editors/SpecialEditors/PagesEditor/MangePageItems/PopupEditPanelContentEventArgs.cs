/*
 * Event data for an editing panel with four flags, one for each content action: edit the content,
 * create it empty, create it by template, or set a reference.
 */
using System;
using DevExpress.XtraBars;
using ValroRo.SiteModel.pages.xml;
using ValroRo.SiteModel;
using System.Xml.Serialization;
using ManageProject.Editors.ModalEditor;
using System.Web;
using System.Windows.Forms;
using TagLib;
using System.Web.SessionState;
using ManageProject.Helpers;
using DevExpress.Utils;

namespace ManageProject.Editors.SpecialEditors.PagesEditor.MangePageItems
{
    public class PopupEditPanelContentEventArgs: EventArgs
    {
        public bool EditContent { get; set; }
        public bool CreateEmpty { get; set; }
        public bool CreateByTemplate { get; set; }
        public bool SetReference { get; set; }
        public EditingPanel editingPanel { get; set; }
    }
}
