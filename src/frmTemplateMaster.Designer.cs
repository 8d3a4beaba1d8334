namespace NumberGenerator
{
    partial class frmTemplateMaster
    {
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ImageList imlSamllImages;
        private System.Windows.Forms.ImageList imlLargeImages;
        private System.Windows.Forms.ToolStripButton tsmAdd;
        private System.Windows.Forms.ToolStripButton tsmRemove;
        private System.Windows.Forms.ToolStripButton tsmProperty;
        private System.Windows.Forms.ToolStripButton tsClose;
        private DevExpress.XtraTreeList.TreeList xtlTemplateDetails;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcTemplateCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tctemplateDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcTemplate_ID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcModule_id;
        private System.Windows.Forms.ToolStripButton tsmRefresh;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcModuleName;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox tsbCmbLookFor;
        private System.Windows.Forms.ToolStripComboBox tsbCmbStatus;
        private System.Windows.Forms.ToolStripButton btnSearch;
        private System.Windows.Forms.ToolStripButton tsbHelp;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTemplateMaster));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tsbCmbLookFor = new System.Windows.Forms.ToolStripComboBox();
            this.tsbCmbStatus = new System.Windows.Forms.ToolStripComboBox();
            this.btnSearch = new System.Windows.Forms.ToolStripButton();
            this.tsmRefresh = new System.Windows.Forms.ToolStripButton();
            this.tsmAdd = new System.Windows.Forms.ToolStripButton();
            this.tsmProperty = new System.Windows.Forms.ToolStripButton();
            this.tsmRemove = new System.Windows.Forms.ToolStripButton();
            this.tsClose = new System.Windows.Forms.ToolStripButton();
            this.tsbHelp = new System.Windows.Forms.ToolStripButton();
            this.imlLargeImages = new System.Windows.Forms.ImageList(this.components);
            this.imlSamllImages = new System.Windows.Forms.ImageList(this.components);
            this.xtlTemplateDetails = new DevExpress.XtraTreeList.TreeList();
            this.tcTemplateCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tctemplateDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tcTemplate_ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tcModule_id = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tcModuleName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlTemplateDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tsbCmbLookFor,
            this.tsbCmbStatus,
            this.btnSearch,
            this.tsmRefresh,
            this.tsmAdd,
            this.tsmProperty,
            this.tsmRemove,
            this.tsClose,
            this.tsbHelp});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // tsbCmbLookFor
            // 
            this.tsbCmbLookFor.Name = "tsbCmbLookFor";
            resources.ApplyResources(this.tsbCmbLookFor, "tsbCmbLookFor");
            this.tsbCmbLookFor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tsbCmbLookFor_KeyDown);
            // 
            // tsbCmbStatus
            // 
            this.tsbCmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsbCmbStatus.Name = "tsbCmbStatus";
            resources.ApplyResources(this.tsbCmbStatus, "tsbCmbStatus");
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // tsmRefresh
            // 
            resources.ApplyResources(this.tsmRefresh, "tsmRefresh");
            this.tsmRefresh.Name = "tsmRefresh";
            this.tsmRefresh.Click += new System.EventHandler(this.tsmRefresh_Click);
            // 
            // tsmAdd
            // 
            resources.ApplyResources(this.tsmAdd, "tsmAdd");
            this.tsmAdd.Name = "tsmAdd";
            this.tsmAdd.Click += new System.EventHandler(this.tsmAdd_Click);
            // 
            // tsmProperty
            // 
            resources.ApplyResources(this.tsmProperty, "tsmProperty");
            this.tsmProperty.Name = "tsmProperty";
            this.tsmProperty.Click += new System.EventHandler(this.tsmProperty_Click);
            // 
            // tsmRemove
            // 
            resources.ApplyResources(this.tsmRemove, "tsmRemove");
            this.tsmRemove.Name = "tsmRemove";
            this.tsmRemove.Click += new System.EventHandler(this.tsmRemove_Click);
            // 
            // tsClose
            // 
            resources.ApplyResources(this.tsClose, "tsClose");
            this.tsClose.Name = "tsClose";
            this.tsClose.Click += new System.EventHandler(this.tsClose_Click);
            // 
            // tsbHelp
            // 
            resources.ApplyResources(this.tsbHelp, "tsbHelp");
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
            // 
            // imlLargeImages
            // 
            this.imlLargeImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlLargeImages.ImageStream")));
            this.imlLargeImages.TransparentColor = System.Drawing.Color.Transparent;
            this.imlLargeImages.Images.SetKeyName(0, "WBS.ico");
            this.imlLargeImages.Images.SetKeyName(1, "Documents.ico");
            this.imlLargeImages.Images.SetKeyName(2, "Part Master.ico");
            this.imlLargeImages.Images.SetKeyName(3, "Projects.ico");
            this.imlLargeImages.Images.SetKeyName(4, "Transmittal.ico");
            this.imlLargeImages.Images.SetKeyName(5, "Transmittal.ico");
            // 
            // imlSamllImages
            // 
            this.imlSamllImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlSamllImages.ImageStream")));
            this.imlSamllImages.TransparentColor = System.Drawing.Color.Transparent;
            this.imlSamllImages.Images.SetKeyName(0, "WBS.ico");
            this.imlSamllImages.Images.SetKeyName(1, "Documents.ico");
            this.imlSamllImages.Images.SetKeyName(2, "Part Master.ico");
            this.imlSamllImages.Images.SetKeyName(3, "Projects.ico");
            this.imlSamllImages.Images.SetKeyName(4, "Transmittal.ico");
            // 
            // xtlTemplateDetails
            // 
            this.xtlTemplateDetails.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tcTemplateCode,
            this.tctemplateDescription,
            this.tcTemplate_ID,
            this.tcModule_id,
            this.tcModuleName});
            resources.ApplyResources(this.xtlTemplateDetails, "xtlTemplateDetails");
            this.xtlTemplateDetails.Name = "xtlTemplateDetails";
            this.xtlTemplateDetails.OptionsMenu.EnableColumnMenu = false;
            this.xtlTemplateDetails.OptionsMenu.EnableFooterMenu = false;
            this.xtlTemplateDetails.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlTemplateDetails.OptionsView.AutoWidth = false;
            this.xtlTemplateDetails.OptionsView.ShowRoot = false;
            this.xtlTemplateDetails.SelectionChanged += new System.EventHandler(this.xtlTemplateDetails_SelectionChanged);
            // 
            // tcTemplateCode
            // 
            resources.ApplyResources(this.tcTemplateCode, "tcTemplateCode");
            this.tcTemplateCode.FieldName = "TEMPLATE_CODE";
            this.tcTemplateCode.Name = "tcTemplateCode";
            this.tcTemplateCode.OptionsColumn.AllowEdit = false;
            this.tcTemplateCode.OptionsColumn.AllowMove = false;
            this.tcTemplateCode.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // tctemplateDescription
            // 
            resources.ApplyResources(this.tctemplateDescription, "tctemplateDescription");
            this.tctemplateDescription.FieldName = "TEMPLATE_DESC";
            this.tctemplateDescription.Name = "tctemplateDescription";
            this.tctemplateDescription.OptionsColumn.AllowEdit = false;
            this.tctemplateDescription.OptionsColumn.AllowMove = false;
            this.tctemplateDescription.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // tcTemplate_ID
            // 
            resources.ApplyResources(this.tcTemplate_ID, "tcTemplate_ID");
            this.tcTemplate_ID.FieldName = "TEMPLATE_ID";
            this.tcTemplate_ID.Name = "tcTemplate_ID";
            // 
            // tcModule_id
            // 
            this.tcModule_id.FieldName = "MODULE_ID";
            this.tcModule_id.Name = "tcModule_id";
            // 
            // tcModuleName
            // 
            resources.ApplyResources(this.tcModuleName, "tcModuleName");
            this.tcModuleName.FieldName = "MODULE_NAME";
            this.tcModuleName.Name = "tcModuleName";
            this.tcModuleName.OptionsColumn.AllowEdit = false;
            this.tcModuleName.OptionsColumn.AllowMove = false;
            this.tcModuleName.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // frmTemplateMaster
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtlTemplateDetails);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmTemplateMaster";
            this.Load += new System.EventHandler(this.frmTemplateMaster_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlTemplateDetails)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
