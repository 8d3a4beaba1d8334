namespace NumberGenerator
{
    partial class frmSelectNumberGenration
    {
        #region Code générotor
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraTreeList.TreeList xtlNumTemplate;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnSelect;
        DevExpress.XtraTreeList.Columns.TreeListColumn tlcTmplID;
        DevExpress.XtraTreeList.Columns.TreeListColumn tlcTempalteCode;
        DevExpress.XtraTreeList.Columns.TreeListColumn tlcTempalteName;
        public bool IsAction = false;

        public int iTMPLID = -1;
        public string sTmplCode = string.Empty;
        public string sTmplDescr = string.Empty;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
			
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectNumberGenration));
            this.xtlNumTemplate = new DevExpress.XtraTreeList.TreeList();
            this.tlcTmplID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcTempalteCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcTempalteName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.xtlNumTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // xtlNumTemplate
            // 
            this.xtlNumTemplate.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcTmplID,
            this.tlcTempalteCode,
            this.tlcTempalteName});
            resources.ApplyResources(this.xtlNumTemplate, "xtlNumTemplate");
            this.xtlNumTemplate.Name = "xtlNumTemplate";
            this.xtlNumTemplate.OptionsBehavior.Editable = false;
            this.xtlNumTemplate.OptionsMenu.EnableColumnMenu = false;
            this.xtlNumTemplate.OptionsMenu.EnableFooterMenu = false;
            this.xtlNumTemplate.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlNumTemplate.OptionsView.ShowFocusedFrame = false;
            this.xtlNumTemplate.OptionsView.ShowRoot = false;
            this.xtlNumTemplate.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtlNumTemplate_MouseDoubleClick);
            // 
            // tlcTmplID
            // 
            resources.ApplyResources(this.tlcTmplID, "tlcTmplID");
            this.tlcTmplID.FieldName = "TMPL_ID";
            this.tlcTmplID.Name = "tlcTmplID";
            // 
            // tlcTempalteCode
            // 
            resources.ApplyResources(this.tlcTempalteCode, "tlcTempalteCode");
            this.tlcTempalteCode.FieldName = "TMPL_CODE";
            this.tlcTempalteCode.Name = "tlcTempalteCode";
            this.tlcTempalteCode.OptionsColumn.AllowEdit = false;
            this.tlcTempalteCode.OptionsColumn.AllowMove = false;
            this.tlcTempalteCode.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcTempalteName
            // 
            resources.ApplyResources(this.tlcTempalteName, "tlcTempalteName");
            this.tlcTempalteName.FieldName = "TMPL_DESC";
            this.tlcTempalteName.Name = "tlcTempalteName";
            this.tlcTempalteName.OptionsColumn.AllowEdit = false;
            this.tlcTempalteName.OptionsColumn.AllowMove = false;
            this.tlcTempalteName.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // btnExit
            // 
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.Name = "btnExit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // frmSelectNumberGenration
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtlNumTemplate);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnSelect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectNumberGenration";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmSelectNumberGenration_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtlNumTemplate)).EndInit();
            this.ResumeLayout(false);

        }
		
        #endregion
    }
}
