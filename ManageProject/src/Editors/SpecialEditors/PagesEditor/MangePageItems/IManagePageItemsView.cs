using System;
using System.Collections.Generic;
using ManageProject.Helpers;
using ValroRo.SiteModel;

namespace ManageProject.Editors.SpecialEditors.PagesEditor.MangePageItems
{
    /// <summary>
    /// The page dialog: name, header, footer flag, SEO fields and three panels (left, center,
    /// right), each with its size, type and a menu of ways to fill its content.
    /// </summary>
    public interface IManagePageItemsView
    {
        string PageName { get; set; }
        bool HeaderEnable { get; set; }
        string PathToHeader { get; set; }
        bool ShowInFooter { get; set; }
        string SEOReference { get; set; }
        string SEOTitle { get; set; }

        List<DisplayValue<object>> PanelTypes { set; }

        bool LeftPanelEnable { get; set; }
        int LeftPanelSize { get; set; }
        PanelType LeftPanelType { get; set; }
        bool CenterPanelEnable { get; set; }
        int CenterPanelSize { get; set; }
        PanelType CenterPanelType { get; set; }
        bool RightPanelEnable { get; set; }
        int RightPanelSize { get; set; }
        PanelType RightPanelType { get; set; }

        event EventHandler enableCenterPanel;
        event EventHandler disableCenterPanel;
        event EventHandler enableRightPanel;
        event EventHandler disableRightPanel;
        /// <summary>
        /// Raised before a type change is shown; Cancel keeps the old type.
        /// </summary>
        event EventHandler<PanelTypeChangingEventArgs> panelTypeChanging;
        /// <summary>
        /// Raised before a panel's content menu opens; EditContent false disables "Edit content".
        /// </summary>
        event EventHandler<PopupEditPanelContentEventArgs> beforePopup;
        event EventHandler<EditingPanelEventArgs> editContent;
        event EventHandler<EditingPanelEventArgs> createEmptyContent;
        event EventHandler<EditingPanelEventArgs> createContentByTemplate;
        event EventHandler<EditingPanelEventArgs> setReference;
        event EventHandler<EditingPanelEventArgs> copyFromAnother;
        event EventHandler generateHeaderPreview;
        /// <summary>
        /// Asks for a layout picture of e.Size; the handler sets e.Bitmap.
        /// </summary>
        event EventHandler<PreviewEventArgs> refreshPreview;
    }
}
