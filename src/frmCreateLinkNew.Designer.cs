namespace NumberGenerator
{
    partial class frmCreateLinkNew
    {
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreateLinkNew));
            this.gbxTemplate = new System.Windows.Forms.GroupBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.lblDesc = new System.Windows.Forms.Label();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.lblModule = new System.Windows.Forms.Label();
            this.cboModule = new System.Windows.Forms.ComboBox();
            this.pnlBlockTools = new System.Windows.Forms.Panel();
            this.lblBlock = new System.Windows.Forms.Label();
            this.cboBlocks = new System.Windows.Forms.ComboBox();
            this.btnAddBlock = new System.Windows.Forms.Button();
            this.btnRemoveBlock = new System.Windows.Forms.Button();
            this.gbxBlock = new System.Windows.Forms.GroupBox();
            this.lblSeperator = new System.Windows.Forms.Label();
            this.cboSeperator = new System.Windows.Forms.ComboBox();
            this.chkIndependent = new System.Windows.Forms.CheckBox();
            this.lblDependsOn = new System.Windows.Forms.Label();
            this.clbDependsOn = new System.Windows.Forms.CheckedListBox();
            this.dgvBlocks = new System.Windows.Forms.DataGridView();
            this.colBlockCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBlockDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBlockType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPosition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDisplayOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSeperator = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStartNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEndNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIndependent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDependentQuery = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMappingField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReverseMappingField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbxTemplate.SuspendLayout();
            this.pnlBlockTools.SuspendLayout();
            this.gbxBlock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBlocks)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxTemplate
            // 
            this.gbxTemplate.Controls.Add(this.lblCode);
            this.gbxTemplate.Controls.Add(this.txtCode);
            this.gbxTemplate.Controls.Add(this.lblDesc);
            this.gbxTemplate.Controls.Add(this.txtDesc);
            this.gbxTemplate.Controls.Add(this.lblModule);
            this.gbxTemplate.Controls.Add(this.cboModule);
            resources.ApplyResources(this.gbxTemplate, "gbxTemplate");
            this.gbxTemplate.Name = "gbxTemplate";
            this.gbxTemplate.TabStop = false;
            // 
            // lblCode
            // 
            resources.ApplyResources(this.lblCode, "lblCode");
            this.lblCode.Name = "lblCode";
            // 
            // txtCode
            // 
            resources.ApplyResources(this.txtCode, "txtCode");
            this.txtCode.Name = "txtCode";
            // 
            // lblDesc
            // 
            resources.ApplyResources(this.lblDesc, "lblDesc");
            this.lblDesc.Name = "lblDesc";
            // 
            // txtDesc
            // 
            resources.ApplyResources(this.txtDesc, "txtDesc");
            this.txtDesc.Name = "txtDesc";
            // 
            // lblModule
            // 
            resources.ApplyResources(this.lblModule, "lblModule");
            this.lblModule.Name = "lblModule";
            // 
            // cboModule
            // 
            this.cboModule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModule.FormattingEnabled = true;
            resources.ApplyResources(this.cboModule, "cboModule");
            this.cboModule.Name = "cboModule";
            // 
            // pnlBlockTools
            // 
            this.pnlBlockTools.Controls.Add(this.lblBlock);
            this.pnlBlockTools.Controls.Add(this.cboBlocks);
            this.pnlBlockTools.Controls.Add(this.btnAddBlock);
            this.pnlBlockTools.Controls.Add(this.btnRemoveBlock);
            resources.ApplyResources(this.pnlBlockTools, "pnlBlockTools");
            this.pnlBlockTools.Name = "pnlBlockTools";
            // 
            // lblBlock
            // 
            resources.ApplyResources(this.lblBlock, "lblBlock");
            this.lblBlock.Name = "lblBlock";
            // 
            // cboBlocks
            // 
            this.cboBlocks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBlocks.FormattingEnabled = true;
            resources.ApplyResources(this.cboBlocks, "cboBlocks");
            this.cboBlocks.Name = "cboBlocks";
            // 
            // btnAddBlock
            // 
            resources.ApplyResources(this.btnAddBlock, "btnAddBlock");
            this.btnAddBlock.Name = "btnAddBlock";
            this.btnAddBlock.UseVisualStyleBackColor = true;
            this.btnAddBlock.Click += new System.EventHandler(this.btnAddBlock_Click);
            // 
            // btnRemoveBlock
            // 
            resources.ApplyResources(this.btnRemoveBlock, "btnRemoveBlock");
            this.btnRemoveBlock.Name = "btnRemoveBlock";
            this.btnRemoveBlock.UseVisualStyleBackColor = true;
            this.btnRemoveBlock.Click += new System.EventHandler(this.btnRemoveBlock_Click);
            // 
            // gbxBlock
            // 
            this.gbxBlock.Controls.Add(this.lblSeperator);
            this.gbxBlock.Controls.Add(this.cboSeperator);
            this.gbxBlock.Controls.Add(this.chkIndependent);
            this.gbxBlock.Controls.Add(this.lblDependsOn);
            this.gbxBlock.Controls.Add(this.clbDependsOn);
            resources.ApplyResources(this.gbxBlock, "gbxBlock");
            this.gbxBlock.Name = "gbxBlock";
            this.gbxBlock.TabStop = false;
            // 
            // lblSeperator
            // 
            resources.ApplyResources(this.lblSeperator, "lblSeperator");
            this.lblSeperator.Name = "lblSeperator";
            // 
            // cboSeperator
            // 
            this.cboSeperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSeperator.FormattingEnabled = true;
            resources.ApplyResources(this.cboSeperator, "cboSeperator");
            this.cboSeperator.Name = "cboSeperator";
            this.cboSeperator.SelectedIndexChanged += new System.EventHandler(this.cboSeperator_SelectedIndexChanged);
            // 
            // chkIndependent
            // 
            resources.ApplyResources(this.chkIndependent, "chkIndependent");
            this.chkIndependent.Name = "chkIndependent";
            this.chkIndependent.UseVisualStyleBackColor = true;
            this.chkIndependent.CheckedChanged += new System.EventHandler(this.chkIndependent_CheckedChanged);
            // 
            // lblDependsOn
            // 
            resources.ApplyResources(this.lblDependsOn, "lblDependsOn");
            this.lblDependsOn.Name = "lblDependsOn";
            // 
            // clbDependsOn
            // 
            this.clbDependsOn.CheckOnClick = true;
            resources.ApplyResources(this.clbDependsOn, "clbDependsOn");
            this.clbDependsOn.FormattingEnabled = true;
            this.clbDependsOn.Name = "clbDependsOn";
            this.clbDependsOn.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbDependsOn_ItemCheck);
            // 
            // dgvBlocks
            // 
            this.dgvBlocks.AllowUserToAddRows = false;
            this.dgvBlocks.AllowUserToDeleteRows = false;
            this.dgvBlocks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBlocks.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colBlockCode,
            this.colBlockDesc,
            this.colBlockType,
            this.colPosition,
            this.colDisplayOrder,
            this.colSeperator,
            this.colStartNo,
            this.colEndNo,
            this.colIndependent,
            this.colDependentQuery,
            this.colMappingField,
            this.colReverseMappingField});
            resources.ApplyResources(this.dgvBlocks, "dgvBlocks");
            this.dgvBlocks.MultiSelect = false;
            this.dgvBlocks.Name = "dgvBlocks";
            this.dgvBlocks.RowHeadersVisible = false;
            this.dgvBlocks.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvBlocks_CellBeginEdit);
            this.dgvBlocks.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvBlocks_CellFormatting);
            this.dgvBlocks.CurrentCellChanged += new System.EventHandler(this.dgvBlocks_CurrentCellChanged);
            this.dgvBlocks.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvBlocks_DataError);
            // 
            // colBlockCode
            // 
            this.colBlockCode.DataPropertyName = "BLOCK_CODE";
            resources.ApplyResources(this.colBlockCode, "colBlockCode");
            this.colBlockCode.Name = "colBlockCode";
            this.colBlockCode.ReadOnly = true;
            // 
            // colBlockDesc
            // 
            this.colBlockDesc.DataPropertyName = "BLOCK_DESC";
            resources.ApplyResources(this.colBlockDesc, "colBlockDesc");
            this.colBlockDesc.Name = "colBlockDesc";
            this.colBlockDesc.ReadOnly = true;
            // 
            // colBlockType
            // 
            this.colBlockType.DataPropertyName = "BLOCK_TYPE";
            resources.ApplyResources(this.colBlockType, "colBlockType");
            this.colBlockType.Name = "colBlockType";
            this.colBlockType.ReadOnly = true;
            // 
            // colPosition
            // 
            this.colPosition.DataPropertyName = "POSITION";
            resources.ApplyResources(this.colPosition, "colPosition");
            this.colPosition.Name = "colPosition";
            // 
            // colDisplayOrder
            // 
            this.colDisplayOrder.DataPropertyName = "DISPLAY_ORDER";
            resources.ApplyResources(this.colDisplayOrder, "colDisplayOrder");
            this.colDisplayOrder.Name = "colDisplayOrder";
            // 
            // colSeperator
            // 
            this.colSeperator.DataPropertyName = "SEPERATOR";
            resources.ApplyResources(this.colSeperator, "colSeperator");
            this.colSeperator.Name = "colSeperator";
            this.colSeperator.ReadOnly = true;
            // 
            // colStartNo
            // 
            this.colStartNo.DataPropertyName = "START_NO";
            resources.ApplyResources(this.colStartNo, "colStartNo");
            this.colStartNo.Name = "colStartNo";
            // 
            // colEndNo
            // 
            this.colEndNo.DataPropertyName = "END_NO";
            resources.ApplyResources(this.colEndNo, "colEndNo");
            this.colEndNo.Name = "colEndNo";
            // 
            // colIndependent
            // 
            this.colIndependent.DataPropertyName = "IS_INDEPENDENT";
            resources.ApplyResources(this.colIndependent, "colIndependent");
            this.colIndependent.Name = "colIndependent";
            this.colIndependent.ReadOnly = true;
            // 
            // colDependentQuery
            // 
            this.colDependentQuery.DataPropertyName = "DEPENDENT_QUERY";
            resources.ApplyResources(this.colDependentQuery, "colDependentQuery");
            this.colDependentQuery.Name = "colDependentQuery";
            // 
            // colMappingField
            // 
            this.colMappingField.DataPropertyName = "MAPPING_FIELD";
            resources.ApplyResources(this.colMappingField, "colMappingField");
            this.colMappingField.Name = "colMappingField";
            // 
            // colReverseMappingField
            // 
            this.colReverseMappingField.DataPropertyName = "REVERSE_MAPPING_FIELD";
            resources.ApplyResources(this.colReverseMappingField, "colReverseMappingField");
            this.colReverseMappingField.Name = "colReverseMappingField";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmCreateLinkNew
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.dgvBlocks);
            this.Controls.Add(this.gbxBlock);
            this.Controls.Add(this.pnlBlockTools);
            this.Controls.Add(this.gbxTemplate);
            this.Controls.Add(this.pnlButtons);
            this.MinimizeBox = false;
            this.Name = "frmCreateLinkNew";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmCreateLinkNew_Load);
            this.gbxTemplate.ResumeLayout(false);
            this.gbxTemplate.PerformLayout();
            this.pnlBlockTools.ResumeLayout(false);
            this.pnlBlockTools.PerformLayout();
            this.gbxBlock.ResumeLayout(false);
            this.gbxBlock.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBlocks)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbxTemplate;
        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.TextBox txtDesc;
        private System.Windows.Forms.Label lblModule;
        private System.Windows.Forms.ComboBox cboModule;
        private System.Windows.Forms.Panel pnlBlockTools;
        private System.Windows.Forms.Label lblBlock;
        private System.Windows.Forms.ComboBox cboBlocks;
        private System.Windows.Forms.Button btnAddBlock;
        private System.Windows.Forms.Button btnRemoveBlock;
        private System.Windows.Forms.GroupBox gbxBlock;
        private System.Windows.Forms.Label lblSeperator;
        private System.Windows.Forms.ComboBox cboSeperator;
        private System.Windows.Forms.CheckBox chkIndependent;
        private System.Windows.Forms.Label lblDependsOn;
        private System.Windows.Forms.CheckedListBox clbDependsOn;
        private System.Windows.Forms.DataGridView dgvBlocks;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBlockCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBlockDesc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBlockType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPosition;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDisplayOrder;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSeperator;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStartNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEndNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIndependent;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDependentQuery;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMappingField;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReverseMappingField;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
