namespace NumberGenerator
{
    partial class frmTemplateSearch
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTemplateSearch));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tslLookFor = new System.Windows.Forms.ToolStripLabel();
            this.tsbCmbLookFor = new System.Windows.Forms.ToolStripComboBox();
            this.tsbCmbStatus = new System.Windows.Forms.ToolStripComboBox();
            this.tsbSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbClear = new System.Windows.Forms.ToolStripButton();
            this.tsbSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAdvanced = new System.Windows.Forms.ToolStripButton();
            this.tsbAdvnImage = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.nudNoOfBlocks = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.cboModules = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.xtlTemplates = new DevExpress.XtraTreeList.TreeList();
            this.tlcChk = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.rpiChk = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tlcTmplId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcModuleName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcTmplCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcModuleId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcNoOfBlocks = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNoOfBlocks)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiChk)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslLookFor,
            this.tsbCmbLookFor,
            this.tsbCmbStatus,
            this.tsbSearch,
            this.toolStripSeparator1,
            this.tsbClear,
            this.tsbSelect,
            this.toolStripSeparator3,
            this.tsbAdvanced,
            this.tsbAdvnImage,
            this.toolStripSeparator2,
            this.tsbClose});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tslLookFor
            // 
            this.tslLookFor.Name = "tslLookFor";
            resources.ApplyResources(this.tslLookFor, "tslLookFor");
            // 
            // tsbCmbLookFor
            // 
            this.tsbCmbLookFor.Name = "tsbCmbLookFor";
            resources.ApplyResources(this.tsbCmbLookFor, "tsbCmbLookFor");
            this.tsbCmbLookFor.TextChanged += new System.EventHandler(this.tsbCmbLookFor_TextChanged);
            // 
            // tsbCmbStatus
            // 
            this.tsbCmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsbCmbStatus.Items.AddRange(new object[] {
            resources.GetString("tsbCmbStatus.Items"),
            resources.GetString("tsbCmbStatus.Items1"),
            resources.GetString("tsbCmbStatus.Items2"),
            resources.GetString("tsbCmbStatus.Items3")});
            this.tsbCmbStatus.Name = "tsbCmbStatus";
            resources.ApplyResources(this.tsbCmbStatus, "tsbCmbStatus");
            this.tsbCmbStatus.SelectedIndexChanged += new System.EventHandler(this.tsbCmbStatus_SelectedIndexChanged);
            // 
            // tsbSearch
            // 
            resources.ApplyResources(this.tsbSearch, "tsbSearch");
            this.tsbSearch.Name = "tsbSearch";
            this.tsbSearch.Click += new System.EventHandler(this.tsbSearch_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsbClear
            // 
            this.tsbClear.Image = global::NumberGenerator.Properties.Resources.clear;
            resources.ApplyResources(this.tsbClear, "tsbClear");
            this.tsbClear.Name = "tsbClear";
            this.tsbClear.Click += new System.EventHandler(this.tsbClear_Click);
            // 
            // tsbSelect
            // 
            resources.ApplyResources(this.tsbSelect, "tsbSelect");
            this.tsbSelect.Name = "tsbSelect";
            this.tsbSelect.Click += new System.EventHandler(this.tsbSelect_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsbAdvanced
            // 
            resources.ApplyResources(this.tsbAdvanced, "tsbAdvanced");
            this.tsbAdvanced.Name = "tsbAdvanced";
            this.tsbAdvanced.Click += new System.EventHandler(this.tsbAdvanced_Click);
            // 
            // tsbAdvnImage
            // 
            this.tsbAdvnImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbAdvnImage, "tsbAdvnImage");
            this.tsbAdvnImage.Name = "tsbAdvnImage";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsbClose
            // 
            resources.ApplyResources(this.tsbClose, "tsbClose");
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.nudNoOfBlocks);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cboModules);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtDesc);
            this.groupBox1.Controls.Add(this.txtCode);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // nudNoOfBlocks
            // 
            resources.ApplyResources(this.nudNoOfBlocks, "nudNoOfBlocks");
            this.nudNoOfBlocks.Name = "nudNoOfBlocks";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cboModules
            // 
            this.cboModules.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModules.FormattingEnabled = true;
            resources.ApplyResources(this.cboModules, "cboModules");
            this.cboModules.Name = "cboModules";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtDesc
            // 
            resources.ApplyResources(this.txtDesc, "txtDesc");
            this.txtDesc.Name = "txtDesc";
            // 
            // txtCode
            // 
            resources.ApplyResources(this.txtCode, "txtCode");
            this.txtCode.Name = "txtCode";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.xtlTemplates);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // xtlTemplates
            // 
            this.xtlTemplates.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcChk,
            this.tlcTmplId,
            this.tlcModuleName,
            this.tlcTmplCode,
            this.tlcDesc,
            this.tlcModuleId,
            this.tlcNoOfBlocks});
            this.xtlTemplates.CustomizationFormBounds = new System.Drawing.Rectangle(705, 420, 208, 156);
            resources.ApplyResources(this.xtlTemplates, "xtlTemplates");
            this.xtlTemplates.Name = "xtlTemplates";
            this.xtlTemplates.OptionsMenu.EnableColumnMenu = false;
            this.xtlTemplates.OptionsMenu.EnableFooterMenu = false;
            this.xtlTemplates.OptionsView.ShowRoot = false;
            this.xtlTemplates.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpiChk});
            this.xtlTemplates.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtlTemplates_MouseDoubleClick);
            // 
            // tlcChk
            // 
            resources.ApplyResources(this.tlcChk, "tlcChk");
            this.tlcChk.ColumnEdit = this.rpiChk;
            this.tlcChk.FieldName = "ICHK";
            this.tlcChk.Name = "tlcChk";
            this.tlcChk.OptionsColumn.AllowSort = false;
            this.tlcChk.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // rpiChk
            // 
            resources.ApplyResources(this.rpiChk, "rpiChk");
            this.rpiChk.Name = "rpiChk";
            this.rpiChk.ValueChecked = 1;
            this.rpiChk.ValueUnchecked = 0;
            this.rpiChk.CheckStateChanged += new System.EventHandler(this.rpiChk_CheckStateChanged);
            // 
            // tlcTmplId
            // 
            resources.ApplyResources(this.tlcTmplId, "tlcTmplId");
            this.tlcTmplId.FieldName = "TMPL_ID";
            this.tlcTmplId.Name = "tlcTmplId";
            // 
            // tlcModuleName
            // 
            resources.ApplyResources(this.tlcModuleName, "tlcModuleName");
            this.tlcModuleName.FieldName = "MODULE_NAME";
            this.tlcModuleName.Name = "tlcModuleName";
            this.tlcModuleName.OptionsColumn.AllowEdit = false;
            this.tlcModuleName.OptionsColumn.AllowMove = false;
            // 
            // tlcTmplCode
            // 
            resources.ApplyResources(this.tlcTmplCode, "tlcTmplCode");
            this.tlcTmplCode.FieldName = "TMPL_CODE";
            this.tlcTmplCode.Name = "tlcTmplCode";
            this.tlcTmplCode.OptionsColumn.AllowEdit = false;
            this.tlcTmplCode.OptionsColumn.AllowMove = false;
            // 
            // tlcDesc
            // 
            resources.ApplyResources(this.tlcDesc, "tlcDesc");
            this.tlcDesc.FieldName = "TMPL_DESC";
            this.tlcDesc.Name = "tlcDesc";
            this.tlcDesc.OptionsColumn.AllowEdit = false;
            this.tlcDesc.OptionsColumn.AllowMove = false;
            // 
            // tlcModuleId
            // 
            resources.ApplyResources(this.tlcModuleId, "tlcModuleId");
            this.tlcModuleId.FieldName = "MODULE_ID";
            this.tlcModuleId.Name = "tlcModuleId";
            // 
            // tlcNoOfBlocks
            // 
            resources.ApplyResources(this.tlcNoOfBlocks, "tlcNoOfBlocks");
            this.tlcNoOfBlocks.FieldName = "NO_OF_BLKS";
            this.tlcNoOfBlocks.Name = "tlcNoOfBlocks";
            this.tlcNoOfBlocks.OptionsColumn.AllowEdit = false;
            this.tlcNoOfBlocks.OptionsColumn.AllowMove = false;
            // 
            // frmTemplateSearch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmTemplateSearch";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmTemplateSearch_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNoOfBlocks)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiChk)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel tslLookFor;
        private System.Windows.Forms.ToolStripComboBox tsbCmbLookFor;
        private System.Windows.Forms.ToolStripComboBox tsbCmbStatus;
        private System.Windows.Forms.ToolStripButton tsbSearch;
        private System.Windows.Forms.ToolStripButton tsbClear;
        private System.Windows.Forms.ToolStripButton tsbSelect;
        private System.Windows.Forms.ToolStripButton tsbAdvanced;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cboModules;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDesc;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudNoOfBlocks;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraTreeList.TreeList xtlTemplates;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTmplId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcModuleName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTmplCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDesc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcModuleId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcNoOfBlocks;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbAdvnImage;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcChk;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rpiChk;
    }
}
