// Stand-in for the DevExpress controls: enums, event arguments, filters and option holders.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum FormatType { None, Numeric, DateTime, Custom }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
}

namespace DevExpress.Data.Filtering
{
    /// <summary>A view filter; ToString() gives it in DataView RowFilter syntax.</summary>
    public class CriteriaOperator
    {
        private readonly string sFilter;
        internal CriteriaOperator(string filter) { sFilter = filter; }
        public override string ToString() { return sFilter; }
    }

    public static class CriteriaToWhereClauseHelper
    {
        public static string GetDataSetWhere(CriteriaOperator criteria)
        {
            return ReferenceEquals(criteria, null) ? string.Empty : criteria.ToString();
        }
    }
}

namespace DevExpress.XtraNavBar
{
    public class NavBarLinkEventArgs : EventArgs { }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Glyph, Combo, DropDown, Spin }
    public enum TextEditStyles { Standard, HideTextEditor }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        internal ButtonPredefines Kind;
        public int Index { get; internal set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }

    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);
    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Handled { get; set; }
    }
}

namespace DevExpress.XtraTreeList
{
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
    public class NodeEventArgs : EventArgs { }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways }
    public enum ShowFilterPanelMode { Default, Never }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public class FocusedRowChangedEventArgs : EventArgs { }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public class CellValueChangedEventArgs : EventArgs { }
}

namespace DevExpress.XtraGrid
{
    public class GridSummaryItem { }
    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem(DevExpress.Data.SummaryItemType summaryType, string fieldName,
            DevExpress.XtraGrid.Columns.GridColumn showInColumn, string displayFormat) { }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, DevExpress.Data.ColumnSortOrder sortOrder)
        {
            if (column != null) column.SortOrder = sortOrder;
        }
    }

    public class ColumnFilterInfo
    {
        public ColumnFilterInfo(string filter, string displayText) { FilterString = filter; }
        internal readonly string FilterString;
    }
}

namespace DevExpress.StandIn
{
    /// <summary>Every OptionsXxx group of a grid view or tree list (one object serves them all).</summary>
    public class GridOptions
    {
        internal Action Changed;
        private bool bEditable = true, bMultiSelect, bAutoWidth = true;
        public bool Editable { get { return bEditable; } set { bEditable = value; if (Changed != null) Changed(); } }
        public bool MultiSelect { get { return bMultiSelect; } set { bMultiSelect = value; if (Changed != null) Changed(); } }
        public bool AutoWidth { get { return bAutoWidth; } set { bAutoWidth = value; if (Changed != null) Changed(); } }
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool InvertSelection { get; set; }
        public bool ShowRoot { get; set; } = true;
        public bool ShowFocusedFrame { get; set; } = true;
        public bool RowAutoHeight { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowAutoFilterRow { get; set; }
        public DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
    }

    /// <summary>OptionsColumn of a tree list column.</summary>
    public class TreeListColumnOptions
    {
        internal Action Changed;
        private bool bAllowEdit = true;
        public bool AllowEdit { get { return bAllowEdit; } set { bAllowEdit = value; if (Changed != null) Changed(); } }
        public bool AllowMove { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    /// <summary>OptionsColumn of a grid column.</summary>
    public class GridColumnOptions
    {
        internal Action Changed;
        private bool bAllowEdit = true, bReadOnly;
        public bool AllowEdit { get { return bAllowEdit; } set { bAllowEdit = value; if (Changed != null) Changed(); } }
        public bool ReadOnly { get { return bReadOnly; } set { bReadOnly = value; if (Changed != null) Changed(); } }
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowShowHide { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool AllowIncrementalSearch { get; set; } = true;
        public DevExpress.Utils.DefaultBoolean AllowGroup { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
        public DevExpress.Utils.DefaultBoolean AllowSort { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
        public DevExpress.Utils.DefaultBoolean AllowMerge { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
    }

    /// <summary>AppearanceCell of a grid column: .Options.UseTextOptions and .TextOptions.HAlignment.</summary>
    public class CellAppearance
    {
        internal Action Changed;
        private DevExpress.Utils.HorzAlignment eAlign;
        public CellAppearance Options { get { return this; } }
        public CellAppearance TextOptions { get { return this; } }
        public bool UseTextOptions { get; set; }
        public DevExpress.Utils.HorzAlignment HAlignment { get { return eAlign; } set { eAlign = value; if (Changed != null) Changed(); } }
    }

    /// <summary>DisplayFormat / EditFormat of an editor.</summary>
    public class FormatInfo
    {
        public string FormatString { get; set; } = string.Empty;
        public DevExpress.Utils.FormatType FormatType { get; set; }
    }

    /// <summary>Mask of an editor (kept, not enforced).</summary>
    public class MaskInfo
    {
        public string EditMask { get; set; } = string.Empty;
    }

    /// <summary>Buttons of an editor; AddRange numbers them.</summary>
    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons) { foreach (EditorButton b in buttons) Add(b); }
        protected override void InsertItem(int index, EditorButton item)
        {
            base.InsertItem(index, item);
            for (int i = 0; i < Count; i++) this[i].Index = i;
        }
    }

    /// <summary>CalendarTimeProperties of a date editor.</summary>
    public class CalendarProperties : ISupportInitialize
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public MaskInfo Mask { get; } = new MaskInfo();
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>ActiveFilter of a column view: filters only what the view shows.</summary>
    public class ViewFilter
    {
        private readonly List<KeyValuePair<object, string>> lFilters = new List<KeyValuePair<object, string>>();
        internal Action Changed;
        public void Clear() { lFilters.Clear(); if (Changed != null) Changed(); }
        public void Add(DevExpress.XtraGrid.Columns.GridColumn column, DevExpress.XtraGrid.Columns.ColumnFilterInfo info)
        {
            lFilters.RemoveAll(p => ReferenceEquals(p.Key, column));
            if (info != null && !string.IsNullOrEmpty(info.FilterString))
                lFilters.Add(new KeyValuePair<object, string>(column, info.FilterString));
            if (Changed != null) Changed();
        }
        internal string Expression
        {
            get
            {
                List<string> l = new List<string>();
                foreach (KeyValuePair<object, string> p in lFilters) l.Add("(" + p.Value + ")");
                return string.Join(" AND ", l);
            }
        }
    }

    /// <summary>Columns of a grid view or tree list: AddRange, and lookup by field name.</summary>
    public class ColumnList<T> : Collection<T> where T : ColumnBase
    {
        internal Action<ColumnBase, bool> Changed;
        public void AddRange(T[] columns) { foreach (T c in columns) Add(c); }
        public T this[string fieldName]
        {
            get
            {
                foreach (T c in this) if (string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) return c;
                foreach (T c in this) if (string.Equals(c.Name, fieldName, StringComparison.OrdinalIgnoreCase)) return c;
                return null;
            }
        }
        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            item.Changed = (c, rebuild) => { if (Changed != null) Changed(c, rebuild); };
            if (Changed != null) Changed(item, true);
        }
    }

    /// <summary>What grid and tree list columns share: binding, caption, width, visibility, editor.</summary>
    public abstract class ColumnBase : Component
    {
        internal Action<ColumnBase, bool> Changed;
        private string sFieldName = string.Empty, sCaption = string.Empty;
        private int iWidth = 75, iVisibleIndex = -1;
        private DevExpress.XtraEditors.Repository.RepositoryItem oColumnEdit;

        internal int AppliedWidth = -1;
        internal void Notify(bool rebuild) { if (Changed != null) Changed(this, rebuild); }
        internal abstract bool AllowEditCore { get; }
        internal virtual DevExpress.Utils.HorzAlignment AlignCore { get { return DevExpress.Utils.HorzAlignment.Default; } }

        public string Name { get; set; } = string.Empty;
        public string FieldName { get { return sFieldName; } set { sFieldName = value ?? string.Empty; Notify(true); } }
        public string Caption { get { return sCaption; } set { sCaption = value ?? string.Empty; Notify(false); } }
        public int Width { get { return iWidth; } set { iWidth = value; Notify(false); } }
        public int MinWidth { get; set; } = 20;
        public int VisibleIndex { get { return iVisibleIndex; } set { iVisibleIndex = value < 0 ? -1 : value; Notify(false); } }
        public bool Visible
        {
            get { return iVisibleIndex >= 0; }
            set { if (value != Visible) { iVisibleIndex = value ? 10000 : -1; Notify(false); } }
        }
        public DevExpress.XtraEditors.Repository.RepositoryItem ColumnEdit
        {
            get { return oColumnEdit; }
            set
            {
                bool bCheck = oColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit
                    || value is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
                oColumnEdit = value;
                Notify(bCheck);
            }
        }
    }
}
