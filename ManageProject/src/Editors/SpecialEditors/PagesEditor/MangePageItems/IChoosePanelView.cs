using System;
using System.Windows.Forms;
using ValroRo.SiteModel.pages.xml;

namespace ManageProject.Editors.SpecialEditors.PagesEditor.MangePageItems
{
    /// <summary>
    /// Picks a panel of any page, so that another panel can share its content file.
    /// </summary>
    public interface IChoosePanelView : IDisposable
    {
        pages Datasource { set; }
        panel SelectedPanel { get; }
        DialogResult ShowDialog();
    }
}
