/*
 * Event data naming an editing panel and the panel type it is to change to, with a settable Cancel
 * flag that a handler can use to answer back.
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
    public class PanelTypeChangingEventArgs:EventArgs
    {
        public bool Cancel { get; set; }
        public EditingPanel editingPanel { get; set; }
        public ValroRo.SiteModel.PanelType newType { get; set; }
    }
}
