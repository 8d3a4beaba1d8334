// Stand-in for the DevExpress controls: the tree list, used as a flat data-bound list.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.StandIn;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Menu, selection, view and behavior options here all return one shared GridOptions object,
    /// unlike DevExpress, where each is its own options class.
    /// </summary>
    public class TreeList : Control, ISupportInitialize, IGridOwner
    {
        internal readonly GridCore Core;
        private readonly GridOptions oOptions = new GridOptions();

        public TreeList()
        {
            Core = new GridCore(this);
            Columns.Changed = (c, rebuild) => Core.ColumnChanged(rebuild);
            oOptions.Changed = () => Core.OptionsChanged();
            Nodes = new TreeListNodes(this);
            Selection = new NodeSelection(this);
            Controls.Add(Core);
        }

        public ColumnList<TreeListColumn> Columns { get; } = new ColumnList<TreeListColumn>();
        public GridOptions OptionsMenu { get { return oOptions; } }
        public GridOptions OptionsSelection { get { return oOptions; } }
        public GridOptions OptionsView { get { return oOptions; } }
        public GridOptions OptionsBehavior { get { return oOptions; } }
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public Rectangle CustomizationFormBounds { get; set; }
        /// <summary>
        /// Stored but never read, so the list stays flat; DevExpress builds the tree from
        /// KeyFieldName and ParentFieldName.
        /// </summary>
        public string KeyFieldName { get; set; } = string.Empty;

        public object DataSource
        {
            get { return Core.Source; }
            // Only a DataTable, bound through its DefaultView, or a DataView is taken; any other
            // source binds null, unlike DevExpress, which binds lists too.
            set { DataTable dt = value as DataTable; Core.Bind(dt != null ? dt.DefaultView : value as DataView); }
        }
        public void ClearNodes() { Core.Bind(null); }
        public TreeListNodes Nodes { get; private set; }
        public NodeSelection Selection { get; private set; }

        public TreeListNode FocusedNode
        {
            get { return Node(Core.Focused); }
            set { if (value != null) Core.SetFocus(Core.IndexOf(value.Row)); }
        }
        public void MakeNodeVisible(TreeListNode node) { if (node != null) Core.MakeVisible(Core.IndexOf(node.Row)); }
        public void EndCurrentEdit()
        {
            Core.PostEditor();
            DataRowView drv = Core.RowView(Core.Focused);
            if (drv != null && drv.IsEdit) drv.EndEdit();
        }
        public void PostEditor() { Core.PostEditor(); }

        public event NodeEventHandler AfterFocusNode;
        public event EventHandler SelectionChanged;

        /// <summary>
        /// Both do nothing here; in DevExpress they hold updates back until EndInit.
        /// </summary>
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        internal TreeListNode Node(int handle)
        {
            DataRowView drv = Core.RowView(handle);
            return drv == null ? null : new TreeListNode(this, drv);
        }

        IEnumerable<ColumnBase> IGridOwner.GridColumns { get { return Columns; } }
        GridOptions IGridOwner.Options { get { return oOptions; } }
        string IGridOwner.ViewFilter { get { return string.Empty; } }
        string IGridOwner.ViewSort { get { return string.Empty; } }
        void IGridOwner.FocusChanged() { if (AfterFocusNode != null) AfterFocusNode(this, new NodeEventArgs()); }
        void IGridOwner.SelectionChangedCore() { if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty); }
        void IGridOwner.CellValueChangedCore() { }
        void IGridOwner.DoubleClickCore(EventArgs e, MouseEventArgs me) { if (me != null) OnMouseDoubleClick(me); else OnDoubleClick(e); }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn : ColumnBase
    {
        public TreeListColumn() { OptionsColumn.Changed = () => Notify(false); }
        public TreeListColumnOptions OptionsColumn { get; } = new TreeListColumnOptions();
        internal override bool AllowEditCore { get { return OptionsColumn.AllowEdit; } }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A row of the list; the indexer reads and writes the bound row.</summary>
    public class TreeListNode
    {
        private readonly TreeList oList;
        private readonly DataRowView oDrv;
        internal TreeListNode(TreeList list, DataRowView drv) { oList = list; oDrv = drv; }
        internal DataRow Row { get { return oDrv.Row; } }

        public object this[string fieldName]
        {
            get { return oDrv[fieldName]; }
            set { oDrv[fieldName] = value ?? DBNull.Value; }
        }

        public bool Selected
        {
            get { return Array.IndexOf(oList.Core.SelectedHandles(), oList.Core.IndexOf(Row)) >= 0; }
            // Setting false does nothing here, while DevExpress deselects the node.
            set { if (value) oList.Core.Select(oList.Core.IndexOf(Row)); }
        }
    }

    public class TreeListNodes
    {
        private readonly TreeList oList;
        internal TreeListNodes(TreeList list) { oList = list; }
        public int Count { get { return oList.Core.Count; } }
        public TreeListNode FirstNode { get { return oList.Node(0); } }
        public TreeListNode LastNode { get { return oList.Node(oList.Core.Count - 1); } }
        public void Clear() { oList.ClearNodes(); }
    }
}

namespace DevExpress.StandIn
{
    /// <summary>Selection of a tree list: the focused node, or the selected nodes with MultiSelect.</summary>
    public class NodeSelection
    {
        private readonly DevExpress.XtraTreeList.TreeList oList;
        internal NodeSelection(DevExpress.XtraTreeList.TreeList list) { oList = list; }
        public int Count { get { return oList.Core.SelectedHandles().Length; } }
        public TreeListNode this[int index]
        {
            get
            {
                int[] a = oList.Core.SelectedHandles();
                return (index >= 0 && index < a.Length) ? oList.Node(a[index]) : null;
            }
        }
    }
}
