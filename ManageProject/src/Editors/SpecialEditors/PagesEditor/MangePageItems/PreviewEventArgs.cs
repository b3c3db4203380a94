/*
 * Event data for drawing a page layout preview: a target Bitmap and its size, flags for whether
 * the header, center and right panels are enabled, and widths for the left, center and right
 * panels.
 */
using System;
using System.Drawing;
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
    public class PreviewEventArgs:EventArgs
    {
        public Bitmap Bitmap { get; set; }
        /// <summary>
        /// Typed as Point, so the size is read through X and Y.
        /// </summary>
        public Point Size { get; set; }
        public bool EnableHeader { get; set; }
        public bool EnableCenterPanel { get; set; }
        public bool EnableRightPanel { get; set; }
        public int WidthLeftPanel { get; set; }
        public int WidthCenterPanel { get; set; }
        public int WidthRightPanel { get; set; }
    }
}
