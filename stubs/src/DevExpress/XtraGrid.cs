// Stands in for DevExpress.XtraGrid, which can't be had here: the grid is a Windows Forms DataGridView whose
// columns come from its main GridView (FieldName, Caption, Visible, VisibleIndex; a picture column for
// RepositoryItemPictureEdit). Row handles are row indexes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class ViewRepositoryCollection : List<BaseView>
    {
    }

    public class GridControl : DataGridView, ISupportInitialize
    {
        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            BackgroundColor = System.Drawing.SystemColors.Window;
        }

        public BaseView MainView { get; set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();

        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                ApplyView();
                base.DataSource = value;
            }
        }

        /// <summary>Builds the columns and options from MainView (once).</summary>
        private void ApplyView()
        {
            GridView view = MainView as GridView;
            // Columns are built only once, at EndInit or at the first DataSource set. Columns or
            // options changed in the view after that never reach the grid, unlike DevExpress,
            // where the grid follows its view.
            if (view == null || Columns.Count > 0) return;
            MultiSelect = view.OptionsSelection.MultiSelect;
            RowHeadersVisible = view.OptionsView.ShowIndicator;
            if (view.OptionsView.RowAutoHeight) AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            foreach (GridColumn c in view.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                DataGridViewColumn col = c.ColumnEdit is RepositoryItemPictureEdit
                    ? new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom }
                    : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                col.DataPropertyName = c.FieldName;
                col.HeaderText = c.Caption;
                col.Name = c.Name;
                Columns.Add(col);
            }
        }

        /// <summary>The main view's ShowingEditor may cancel editing a cell.</summary>
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            GridView view = MainView as GridView;
            if (view != null) e.Cancel = view.RaiseShowingEditor();
            base.OnCellBeginEdit(e);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { ApplyView(); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string Caption { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Visible is read separately from VisibleIndex here, so a column shows only when Visible
        /// is set. In DevExpress the two are tied: Visible is true just when VisibleIndex is not
        /// negative.
        /// </summary>
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
    }

    public class GridColumnCollection : List<GridColumn>
    {
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, Never }

    public class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>Filtering and focused-cell colours have no counterpart in the DataGridView; kept as set.</summary>
    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool MultiSelect { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
    }

    public class GridOptionsView
    {
        public bool RowAutoHeight { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
    }

    public class GridView : BaseView
    {
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        public event CancelEventHandler ShowingEditor;

        internal bool RaiseShowingEditor()
        {
            CancelEventArgs e = new CancelEventArgs();
            ShowingEditor?.Invoke(this, e);
            return e.Cancel;
        }

        /// <summary>Handles (row indexes) of the selected rows, in ascending order.</summary>
        public int[] GetSelectedRows()
        {
            if (GridControl == null) return new int[0];
            return GridControl.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
        }

        /// <summary>The list item shown in the row, or null for a handle out of range.</summary>
        public object GetRow(int rowHandle)
        {
            if (GridControl == null || rowHandle < 0 || rowHandle >= GridControl.Rows.Count) return null;
            return GridControl.Rows[rowHandle].DataBoundItem;
        }
    }
}
