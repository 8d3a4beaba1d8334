namespace NumberGenerator
{
    partial class frmSelectDeletedNumber
    {
        #region Code générotor
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnOK;
        private DevExpress.XtraTreeList.TreeList xtlDelNumbers;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTemplateId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTempalteName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcNumber;
        private System.Data.DataSet oDsNumbers = new System.Data.DataSet();
        private int iModuleId = -1;
        private int iTmplId = -1;
        Shared.Tools oTools = null;

        public string sSelectedNumber=string.Empty ;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectDeletedNumber));
            this.btnClose = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.xtlDelNumbers = new DevExpress.XtraTreeList.TreeList();
            this.tlcTemplateId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcTempalteName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.xtlDelNumbers)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // xtlDelNumbers
            // 
            this.xtlDelNumbers.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcTemplateId,
            this.tlcTempalteName,
            this.tlcNumber});
            resources.ApplyResources(this.xtlDelNumbers, "xtlDelNumbers");
            this.xtlDelNumbers.Name = "xtlDelNumbers";
            this.xtlDelNumbers.OptionsBehavior.Editable = false;
            this.xtlDelNumbers.OptionsMenu.EnableColumnMenu = false;
            this.xtlDelNumbers.OptionsMenu.EnableFooterMenu = false;
            this.xtlDelNumbers.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlDelNumbers.OptionsView.ShowRoot = false;
            this.xtlDelNumbers.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtlDelNumbers_MouseDoubleClick);
            // 
            // tlcTemplateId
            // 
            resources.ApplyResources(this.tlcTemplateId, "tlcTemplateId");
            this.tlcTemplateId.FieldName = "TMPL_ID";
            this.tlcTemplateId.Name = "tlcTemplateId";
            // 
            // tlcTempalteName
            // 
            resources.ApplyResources(this.tlcTempalteName, "tlcTempalteName");
            this.tlcTempalteName.FieldName = "TMPL_CODE";
            this.tlcTempalteName.Name = "tlcTempalteName";
            this.tlcTempalteName.OptionsColumn.AllowEdit = false;
            this.tlcTempalteName.OptionsColumn.AllowMove = false;
            // 
            // tlcNumber
            // 
            resources.ApplyResources(this.tlcNumber, "tlcNumber");
            this.tlcNumber.FieldName = "GEN_NO";
            this.tlcNumber.Name = "tlcNumber";
            this.tlcNumber.OptionsColumn.AllowEdit = false;
            this.tlcNumber.OptionsColumn.AllowMove = false;
            // 
            // frmSelectDeletedNumber
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtlDelNumbers);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectDeletedNumber";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmSelectDeletedNumber_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtlDelNumbers)).EndInit();
            this.ResumeLayout(false);

        }
		
        #endregion
    }
}
