namespace NumberGenerator
{
    partial class frmWrenchValues
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWrenchValues));
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.gdWrenchValue = new DevExpress.XtraGrid.GridControl();
            this.gvWrenchValue = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdWrenchValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvWrenchValue)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSelect,
            this.toolStripSeparator2,
            this.btnClose});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // gdWrenchValue
            // 
            resources.ApplyResources(this.gdWrenchValue, "gdWrenchValue");
            this.gdWrenchValue.MainView = this.gvWrenchValue;
            this.gdWrenchValue.Name = "gdWrenchValue";
            this.gdWrenchValue.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvWrenchValue});
            this.gdWrenchValue.DoubleClick += new System.EventHandler(this.gdWrenchValue_DoubleClick);
            // 
            // gvWrenchValue
            // 
            this.gvWrenchValue.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcValue});
            this.gvWrenchValue.GridControl = this.gdWrenchValue;
            resources.ApplyResources(this.gvWrenchValue, "gvWrenchValue");
            this.gvWrenchValue.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvWrenchValue.GroupSummary"))), resources.GetString("gvWrenchValue.GroupSummary1"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("gvWrenchValue.GroupSummary2"))), resources.GetString("gvWrenchValue.GroupSummary3"))});
            this.gvWrenchValue.Name = "gvWrenchValue";
            this.gvWrenchValue.OptionsBehavior.AutoSelectAllInEditor = false;
            this.gvWrenchValue.OptionsBehavior.Editable = false;
            this.gvWrenchValue.OptionsMenu.EnableColumnMenu = false;
            this.gvWrenchValue.OptionsMenu.EnableFooterMenu = false;
            this.gvWrenchValue.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvWrenchValue.OptionsSelection.InvertSelection = true;
            this.gvWrenchValue.OptionsView.ShowAutoFilterRow = true;
            this.gvWrenchValue.OptionsView.ShowGroupPanel = false;
            this.gvWrenchValue.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gcValue, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // gcValue
            // 
            resources.ApplyResources(this.gcValue, "gcValue");
            this.gcValue.FieldName = "VALUE";
            this.gcValue.MinWidth = 100;
            this.gcValue.Name = "gcValue";
            this.gcValue.OptionsColumn.AllowEdit = false;
            this.gcValue.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcValue.OptionsColumn.AllowIncrementalSearch = false;
            this.gcValue.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcValue.OptionsColumn.AllowMove = false;
            this.gcValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gcValue.OptionsColumn.ReadOnly = true;
            this.gcValue.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // frmWrenchValues
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gdWrenchValue);
            this.Controls.Add(this.toolStrip1);
            this.MaximizeBox = false;
            this.Name = "frmWrenchValues";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmWrenchValues_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdWrenchValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvWrenchValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSelect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnClose;
        private DevExpress.XtraGrid.GridControl gdWrenchValue;
        private DevExpress.XtraGrid.Views.Grid.GridView gvWrenchValue;
        private DevExpress.XtraGrid.Columns.GridColumn gcValue;
    }
}
