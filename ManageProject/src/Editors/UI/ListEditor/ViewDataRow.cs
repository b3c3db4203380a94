/*
 * Pairs a DevExpress grid view with the item selected in it.
 */
using DevExpress.XtraGrid.Views.Grid;

namespace ManageProject.Editors.UI.ListEditor
{
    public class ViewDataRow
    {

        public GridView View { get; set; }
        public object SelectedItem{get;set;}

    }
}
