// Stand-in for the DevExpress controls: the grid control, its views and columns.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.StandIn;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control, ISupportInitialize, IGridOwner
    {
        public const int InvalidRowHandle = int.MinValue;
        internal readonly GridCore Core;
        private BaseView oMainView;
        private bool bForwarding;
        private static readonly GridOptions oDefaultOptions = new GridOptions();

        public GridControl()
        {
            Core = new GridCore(this);
            Core.Validated += (s, e) =>
            {
                bForwarding = true;
                try { OnValidated(e); } finally { bForwarding = false; }
            };
            Controls.Add(Core);
        }

        public BaseView MainView
        {
            get { return oMainView; }
            set { oMainView = value; if (value != null) value.GridControl = this; Core.BuildColumns(); Core.Reload(false); }
        }
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public BaseView FocusedView { get { return oMainView; } }

        public object DataSource
        {
            get { return Core.Source; }
            set { DataTable dt = value as DataTable; Core.Bind(dt != null ? dt.DefaultView : value as DataView); }
        }

        public void RefreshDataSource() { Core.Sync(); Core.Invalidate(); }

        protected override void OnValidated(EventArgs e) { if (bForwarding) base.OnValidated(e); }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        private ColumnView View { get { return oMainView as ColumnView; } }
        IEnumerable<ColumnBase> IGridOwner.GridColumns { get { return View == null ? new ColumnBase[0] : (IEnumerable<ColumnBase>)View.Columns; } }
        GridOptions IGridOwner.Options { get { return View == null ? oDefaultOptions : View.Options; } }
        string IGridOwner.ViewFilter { get { return View == null ? string.Empty : View.ActiveFilter.Expression; } }
        string IGridOwner.ViewSort { get { return View == null ? string.Empty : View.SortExpression(Core.Source); } }
        void IGridOwner.FocusChanged() { if (View != null) View.RaiseFocusedRowChanged(); }
        void IGridOwner.SelectionChangedCore() { }
        void IGridOwner.CellValueChangedCore() { if (View != null) View.RaiseCellValueChanged(); }
        void IGridOwner.DoubleClickCore(EventArgs e, MouseEventArgs me) { if (me != null) OnMouseDoubleClick(me); else OnDoubleClick(e); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; } = string.Empty;
        public GridControl GridControl { get; set; }
        public void Focus() { if (GridControl != null) GridControl.Core.Focus(); }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        internal GridCore Core { get { return GridControl == null ? null : GridControl.Core; } }
    }

    public class ColumnView : BaseView
    {
        internal readonly GridOptions Options = new GridOptions();
        private string sAppliedSort = string.Empty;

        public ColumnView()
        {
            Columns.Changed = (c, rebuild) =>
            {
                if (Core == null) return;
                string sOld = sAppliedSort;
                Core.ColumnChanged(rebuild);
                if (SortExpression(Core.Source) != sOld) Core.Sync();
            };
            ActiveFilter.Changed = () => { if (Core != null) { Core.CloseEditor(false); Core.Sync(); } };
            Options.Changed = () => { if (Core != null) Core.OptionsChanged(); };
        }

        public ColumnList<GridColumn> Columns { get; } = new ColumnList<GridColumn>();
        public ViewFilter ActiveFilter { get; } = new ViewFilter();
        public DevExpress.Data.Filtering.CriteriaOperator ActiveFilterCriteria
        {
            get { string s = ActiveFilter.Expression; return s.Length == 0 ? null : new DevExpress.Data.Filtering.CriteriaOperator(s); }
        }
        public BaseEdit ActiveEditor { get { return Core == null ? null : Core.ActiveEditor; } }
        public object DataSource { get { return GridControl == null ? null : GridControl.DataSource; } }
        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public int FocusedRowHandle
        {
            get { return Core == null ? GridControl.InvalidRowHandle : Core.Focused; }
            set { if (Core != null) Core.SetFocus(value); }
        }
        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }
        public int[] GetSelectedRows() { return Core == null ? new int[0] : Core.SelectedHandles(); }
        public int RowCount { get { return Core == null ? 0 : Core.Count; } }
        public int DataRowCount { get { return RowCount; } }
        public DataRow GetDataRow(int rowHandle)
        {
            DataRowView drv = Core == null ? null : Core.RowView(rowHandle);
            return drv == null ? null : drv.Row;
        }
        public object GetFocusedRow() { return Core == null ? null : Core.RowView(Core.Focused); }
        public DataRow GetFocusedDataRow() { return GetDataRow(FocusedRowHandle); }
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            DataRowView drv = Core == null ? null : Core.RowView(rowHandle);
            if (drv == null || !drv.Row.Table.Columns.Contains(fieldName)) return null;
            return drv[fieldName];
        }
        public void PostEditor() { if (Core != null) Core.PostEditor(); }
        public void RefreshData() { if (Core != null) { Core.Sync(); Core.Invalidate(); } }
        public void BeginSort() { }
        public void EndSort() { if (Core != null) Core.Sync(); }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        internal void RaiseFocusedRowChanged() { if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs()); }
        internal void RaiseCellValueChanged() { if (CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs()); }

        /// <summary>The sort the columns ask for, as a DataView Sort string (empty: the bound view's own).</summary>
        internal string SortExpression(DataView source)
        {
            List<string> l = new List<string>();
            foreach (GridColumn c in Columns)
                if (c.SortOrder != DevExpress.Data.ColumnSortOrder.None && source != null && source.Table != null
                    && source.Table.Columns.Contains(c.FieldName))
                    l.Add("[" + source.Table.Columns[c.FieldName].ColumnName + "]" + (c.SortOrder == DevExpress.Data.ColumnSortOrder.Descending ? " DESC" : " ASC"));
            return sAppliedSort = string.Join(", ", l);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : ColumnView
    {
        public GridOptions OptionsFilter { get { return Options; } }
        public GridOptions OptionsView { get { return Options; } }
        public GridOptions OptionsCustomization { get { return Options; } }
        public GridOptions OptionsBehavior { get { return Options; } }
        public GridOptions OptionsMenu { get { return Options; } }
        public GridOptions OptionsSelection { get { return Options; } }
        public List<GridSummaryItem> GroupSummary { get; } = new List<GridSummaryItem>();
        public List<GridColumnSortInfo> SortInfo { get; } = new List<GridColumnSortInfo>();
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn : ColumnBase
    {
        private DevExpress.Data.ColumnSortOrder eSortOrder;

        public GridColumn()
        {
            OptionsColumn.Changed = () => Notify(false);
            AppearanceCell.Changed = () => Notify(false);
        }
        public GridColumnOptions OptionsColumn { get; } = new GridColumnOptions();
        public CellAppearance AppearanceCell { get; } = new CellAppearance();
        public DevExpress.Data.ColumnSortOrder SortOrder
        {
            get { return eSortOrder; }
            set { eSortOrder = value; Notify(false); }
        }
        internal override bool AllowEditCore { get { return OptionsColumn.AllowEdit && !OptionsColumn.ReadOnly; } }
        internal override DevExpress.Utils.HorzAlignment AlignCore
        {
            get { return AppearanceCell.UseTextOptions ? AppearanceCell.HAlignment : DevExpress.Utils.HorzAlignment.Default; }
        }
    }
}
