namespace NumberGenerator
{
    partial class frmGenerateNumber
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGenerateNumber));
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnBookNos = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.tbGenerate = new System.Windows.Forms.TabControl();
            this.tbNewnumbers = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtModuleName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cboTemplate = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtGenNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.grdctrlSelectedBlks = new DevExpress.XtraGrid.GridControl();
            this.gvSelectedBlks = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcBlkId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcBlkPosition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcBlkCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcBlkDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcBlkType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcDatatype = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcLength = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcIsIndependent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcStartNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcEndNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSeperator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcDependentQuery = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcBlkDefaultValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcBlkQuery = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcNewValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riIComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gcDateFormat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riIDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.rpiDateNew = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.tbbooknumbers = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.gcBookedNo = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel5 = new System.Windows.Forms.Panel();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbDeletedNumbers = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.grdDelNos = new DevExpress.XtraGrid.GridControl();
            this.gvDelNos = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcChk = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rpiCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gbModule = new System.Windows.Forms.GroupBox();
            this.txtDel_ModuleName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cboDel_Template = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tsDeletedNumber = new System.Windows.Forms.ToolStrip();
            this.tslLookFor = new System.Windows.Forms.ToolStripLabel();
            this.tsbCmbLookFor = new System.Windows.Forms.ToolStripComboBox();
            this.tsbCmbStatus = new System.Windows.Forms.ToolStripComboBox();
            this.btnSearch = new System.Windows.Forms.ToolStripButton();
            this.tsmRefresh = new System.Windows.Forms.ToolStripButton();
            this.tsbHelp = new System.Windows.Forms.ToolStripButton();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4.SuspendLayout();
            this.tbGenerate.SuspendLayout();
            this.tbNewnumbers.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdctrlSelectedBlks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSelectedBlks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riIComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riIDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riIDate.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiDateNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiDateNew.CalendarTimeProperties)).BeginInit();
            this.tbbooknumbers.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcBookedNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.panel5.SuspendLayout();
            this.tbDeletedNumbers.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDelNos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDelNos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiCheckEdit)).BeginInit();
            this.gbModule.SuspendLayout();
            this.tsDeletedNumber.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.btnCancel, 3, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnBookNos, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnOk, 2, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnBookNos
            // 
            resources.ApplyResources(this.btnBookNos, "btnBookNos");
            this.btnBookNos.Name = "btnBookNos";
            this.btnBookNos.UseVisualStyleBackColor = true;
            this.btnBookNos.Click += new System.EventHandler(this.btnBookNos_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // tbGenerate
            // 
            this.tbGenerate.Controls.Add(this.tbNewnumbers);
            this.tbGenerate.Controls.Add(this.tbbooknumbers);
            this.tbGenerate.Controls.Add(this.tbDeletedNumbers);
            resources.ApplyResources(this.tbGenerate, "tbGenerate");
            this.tbGenerate.Name = "tbGenerate";
            this.tbGenerate.SelectedIndex = 0;
            // 
            // tbNewnumbers
            // 
            this.tbNewnumbers.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.tbNewnumbers, "tbNewnumbers");
            this.tbNewnumbers.Name = "tbNewnumbers";
            this.tbNewnumbers.UseVisualStyleBackColor = true;
            this.tbNewnumbers.Click += new System.EventHandler(this.tabPage1_Click);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.panel4, 0, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtModuleName);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.cboTemplate);
            this.groupBox1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txtModuleName
            // 
            resources.ApplyResources(this.txtModuleName, "txtModuleName");
            this.txtModuleName.Name = "txtModuleName";
            this.txtModuleName.ReadOnly = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cboTemplate
            // 
            this.cboTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTemplate.FormattingEnabled = true;
            resources.ApplyResources(this.cboTemplate, "cboTemplate");
            this.cboTemplate.Name = "cboTemplate";
            this.cboTemplate.SelectedIndexChanged += new System.EventHandler(this.cboTemplate_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtGenNo);
            this.panel2.Controls.Add(this.label3);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // txtGenNo
            // 
            resources.ApplyResources(this.txtGenNo, "txtGenNo");
            this.txtGenNo.Name = "txtGenNo";
            this.txtGenNo.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.grdctrlSelectedBlks);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // grdctrlSelectedBlks
            // 
            resources.ApplyResources(this.grdctrlSelectedBlks, "grdctrlSelectedBlks");
            this.grdctrlSelectedBlks.MainView = this.gvSelectedBlks;
            this.grdctrlSelectedBlks.Name = "grdctrlSelectedBlks";
            this.grdctrlSelectedBlks.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riIComboBox,
            this.riIDate,
            this.rpiDateNew});
            this.grdctrlSelectedBlks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSelectedBlks});
            this.grdctrlSelectedBlks.Validated += new System.EventHandler(this.grdctrlSelectedBlks_Validated);
            // 
            // gvSelectedBlks
            // 
            this.gvSelectedBlks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcBlkId,
            this.gcBlkPosition,
            this.gcBlkCode,
            this.gcBlkDesc,
            this.gcBlkType,
            this.gcDatatype,
            this.gcLength,
            this.gcIsIndependent,
            this.gcStartNo,
            this.gcEndNo,
            this.gcSeperator,
            this.gcDependentQuery,
            this.gcBlkDefaultValue,
            this.gcBlkQuery,
            this.gcNewValue,
            this.gcDateFormat});
            this.gvSelectedBlks.GridControl = this.grdctrlSelectedBlks;
            this.gvSelectedBlks.Name = "gvSelectedBlks";
            this.gvSelectedBlks.OptionsFilter.AllowFilterEditor = false;
            this.gvSelectedBlks.OptionsView.RowAutoHeight = true;
            this.gvSelectedBlks.OptionsView.ShowGroupPanel = false;
            this.gvSelectedBlks.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gvSelectedBlks.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvSelectedBlks_FocusedRowChanged);
            this.gvSelectedBlks.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvSelectedBlks_CellValueChanged);
            // 
            // gcBlkId
            // 
            this.gcBlkId.FieldName = "BLOCK_ID";
            this.gcBlkId.Name = "gcBlkId";
            this.gcBlkId.OptionsColumn.AllowSize = false;
            this.gcBlkId.OptionsColumn.FixedWidth = true;
            this.gcBlkId.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcBlkPosition
            // 
            this.gcBlkPosition.FieldName = "POSITION";
            this.gcBlkPosition.Name = "gcBlkPosition";
            this.gcBlkPosition.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcBlkCode
            // 
            resources.ApplyResources(this.gcBlkCode, "gcBlkCode");
            this.gcBlkCode.FieldName = "BLOCK_CODE";
            this.gcBlkCode.Name = "gcBlkCode";
            this.gcBlkCode.OptionsColumn.AllowEdit = false;
            this.gcBlkCode.OptionsColumn.AllowFocus = false;
            this.gcBlkCode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcBlkCode.OptionsColumn.AllowMove = false;
            this.gcBlkCode.OptionsColumn.AllowShowHide = false;
            this.gcBlkCode.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcBlkCode.OptionsColumn.ReadOnly = true;
            this.gcBlkCode.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcBlkDesc
            // 
            resources.ApplyResources(this.gcBlkDesc, "gcBlkDesc");
            this.gcBlkDesc.FieldName = "BLOCK_DESC";
            this.gcBlkDesc.Name = "gcBlkDesc";
            this.gcBlkDesc.OptionsColumn.AllowEdit = false;
            this.gcBlkDesc.OptionsColumn.AllowFocus = false;
            this.gcBlkDesc.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcBlkDesc.OptionsColumn.AllowMove = false;
            this.gcBlkDesc.OptionsColumn.AllowShowHide = false;
            this.gcBlkDesc.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcBlkDesc.OptionsColumn.ReadOnly = true;
            this.gcBlkDesc.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcBlkType
            // 
            this.gcBlkType.FieldName = "BLOCK_TYPE";
            this.gcBlkType.Name = "gcBlkType";
            this.gcBlkType.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcDatatype
            // 
            this.gcDatatype.FieldName = "DATA_TYPE";
            this.gcDatatype.Name = "gcDatatype";
            this.gcDatatype.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcLength
            // 
            this.gcLength.FieldName = "LENGTH";
            this.gcLength.Name = "gcLength";
            this.gcLength.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcIsIndependent
            // 
            this.gcIsIndependent.FieldName = "IS_INDEPENDENT";
            this.gcIsIndependent.Name = "gcIsIndependent";
            this.gcIsIndependent.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcStartNo
            // 
            this.gcStartNo.FieldName = "START_NO";
            this.gcStartNo.Name = "gcStartNo";
            this.gcStartNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcEndNo
            // 
            this.gcEndNo.FieldName = "END_NO";
            this.gcEndNo.Name = "gcEndNo";
            this.gcEndNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcSeperator
            // 
            this.gcSeperator.FieldName = "SEPERATOR";
            this.gcSeperator.Name = "gcSeperator";
            this.gcSeperator.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcDependentQuery
            // 
            this.gcDependentQuery.FieldName = "DEPENDENT_QUERY";
            this.gcDependentQuery.Name = "gcDependentQuery";
            this.gcDependentQuery.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcBlkDefaultValue
            // 
            this.gcBlkDefaultValue.FieldName = "DEFAULT_VALUE";
            this.gcBlkDefaultValue.Name = "gcBlkDefaultValue";
            this.gcBlkDefaultValue.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcBlkQuery
            // 
            this.gcBlkQuery.FieldName = "QUERY";
            this.gcBlkQuery.Name = "gcBlkQuery";
            this.gcBlkQuery.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcNewValue
            // 
            resources.ApplyResources(this.gcNewValue, "gcNewValue");
            this.gcNewValue.ColumnEdit = this.riIComboBox;
            this.gcNewValue.FieldName = "BLK_NEW_VALUE";
            this.gcNewValue.Name = "gcNewValue";
            this.gcNewValue.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcNewValue.OptionsColumn.AllowMove = false;
            this.gcNewValue.OptionsColumn.AllowShowHide = false;
            this.gcNewValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // riIComboBox
            // 
            resources.ApplyResources(this.riIComboBox, "riIComboBox");
            this.riIComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riIComboBox.Buttons"))))});
            this.riIComboBox.Name = "riIComboBox";
            this.riIComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.riIComboBox_QueryPopUp);
            this.riIComboBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.riIComboBox_ButtonClick);
            this.riIComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.riIComboBox_Validating);
            // 
            // gcDateFormat
            // 
            this.gcDateFormat.FieldName = "DATE_FORMAT";
            this.gcDateFormat.Name = "gcDateFormat";
            this.gcDateFormat.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // riIDate
            // 
            resources.ApplyResources(this.riIDate, "riIDate");
            this.riIDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riIDate.Buttons"))))});
            this.riIDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.riIDate.CalendarTimeProperties.DisplayFormat.FormatString = "dd-MMM-yyyy";
            this.riIDate.CalendarTimeProperties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.riIDate.CalendarTimeProperties.Mask.EditMask = resources.GetString("riIDate.CalendarTimeProperties.Mask.EditMask");
            this.riIDate.DisplayFormat.FormatString = "dd-MMM-yyyy";
            this.riIDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.riIDate.EditFormat.FormatString = "dd-MMM-yyyy";
            this.riIDate.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.riIDate.Mask.EditMask = resources.GetString("riIDate.Mask.EditMask");
            this.riIDate.Name = "riIDate";
            this.riIDate.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.riIDate_ButtonClick);
            this.riIDate.EditValueChanged += new System.EventHandler(this.riIDate_EditValueChanged);
            this.riIDate.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.riIDate_ParseEditValue);
            this.riIDate.Click += new System.EventHandler(this.riIDate_Click);
            this.riIDate.Validating += new System.ComponentModel.CancelEventHandler(this.riIDate_Validating);
            // 
            // rpiDateNew
            // 
            resources.ApplyResources(this.rpiDateNew, "rpiDateNew");
            this.rpiDateNew.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rpiDateNew.Buttons"))))});
            this.rpiDateNew.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.rpiDateNew.Name = "rpiDateNew";
            this.rpiDateNew.DateTimeChanged += new System.EventHandler(this.rpiDateNew_DateTimeChanged);
            this.rpiDateNew.EditValueChanged += new System.EventHandler(this.rpiDateNew_EditValueChanged);
            this.rpiDateNew.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.rpiDateNew_ParseEditValue);
            this.rpiDateNew.Leave += new System.EventHandler(this.rpiDateNew_Leave);
            // 
            // tbbooknumbers
            // 
            this.tbbooknumbers.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.tbbooknumbers, "tbbooknumbers");
            this.tbbooknumbers.Name = "tbbooknumbers";
            this.tbbooknumbers.UseVisualStyleBackColor = true;
            this.tbbooknumbers.Click += new System.EventHandler(this.tabPage2_Click);
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.gcBookedNo, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.panel5, 0, 2);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label4);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // gcBookedNo
            // 
            resources.ApplyResources(this.gcBookedNo, "gcBookedNo");
            this.gcBookedNo.MainView = this.gridView1;
            this.gcBookedNo.Name = "gcBookedNo";
            this.gcBookedNo.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gcBookedNo;
            this.gridView1.Name = "gridView1";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.textBox2);
            this.panel5.Controls.Add(this.label5);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // tbDeletedNumbers
            // 
            this.tbDeletedNumbers.Controls.Add(this.panel6);
            resources.ApplyResources(this.tbDeletedNumbers, "tbDeletedNumbers");
            this.tbDeletedNumbers.Name = "tbDeletedNumbers";
            this.tbDeletedNumbers.UseVisualStyleBackColor = true;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.panel7);
            this.panel6.Controls.Add(this.gbModule);
            this.panel6.Controls.Add(this.tsDeletedNumber);
            this.panel6.Controls.Add(this.btnUp);
            this.panel6.Controls.Add(this.btnDown);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.chkSelectAll);
            this.panel7.Controls.Add(this.grdDelNos);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // chkSelectAll
            // 
            resources.ApplyResources(this.chkSelectAll, "chkSelectAll");
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // grdDelNos
            // 
            resources.ApplyResources(this.grdDelNos, "grdDelNos");
            this.grdDelNos.MainView = this.gvDelNos;
            this.grdDelNos.Name = "grdDelNos";
            this.grdDelNos.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpiCheckEdit});
            this.grdDelNos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDelNos});
            this.grdDelNos.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdDelNos_MouseDoubleClick);
            // 
            // gvDelNos
            // 
            this.gvDelNos.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcNumber,
            this.gcID,
            this.gcChk});
            this.gvDelNos.GridControl = this.grdDelNos;
            this.gvDelNos.Name = "gvDelNos";
            this.gvDelNos.OptionsFilter.AllowFilterEditor = false;
            this.gvDelNos.OptionsView.RowAutoHeight = true;
            this.gvDelNos.OptionsView.ShowAutoFilterRow = true;
            this.gvDelNos.OptionsView.ShowGroupPanel = false;
            this.gvDelNos.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // gcNumber
            // 
            resources.ApplyResources(this.gcNumber, "gcNumber");
            this.gcNumber.FieldName = "GEN_NO";
            this.gcNumber.Name = "gcNumber";
            this.gcNumber.OptionsColumn.AllowEdit = false;
            // 
            // gcID
            // 
            resources.ApplyResources(this.gcID, "gcID");
            this.gcID.FieldName = "ID";
            this.gcID.Name = "gcID";
            // 
            // gcChk
            // 
            resources.ApplyResources(this.gcChk, "gcChk");
            this.gcChk.ColumnEdit = this.rpiCheckEdit;
            this.gcChk.FieldName = "ICHK";
            this.gcChk.Name = "gcChk";
            // 
            // rpiCheckEdit
            // 
            resources.ApplyResources(this.rpiCheckEdit, "rpiCheckEdit");
            this.rpiCheckEdit.Name = "rpiCheckEdit";
            this.rpiCheckEdit.ValueChecked = 1;
            this.rpiCheckEdit.ValueUnchecked = 0;
            this.rpiCheckEdit.CheckStateChanged += new System.EventHandler(this.rpiCheckEdit_CheckStateChanged);
            // 
            // gbModule
            // 
            this.gbModule.Controls.Add(this.txtDel_ModuleName);
            this.gbModule.Controls.Add(this.label7);
            this.gbModule.Controls.Add(this.cboDel_Template);
            this.gbModule.Controls.Add(this.label8);
            resources.ApplyResources(this.gbModule, "gbModule");
            this.gbModule.Name = "gbModule";
            this.gbModule.TabStop = false;
            // 
            // txtDel_ModuleName
            // 
            resources.ApplyResources(this.txtDel_ModuleName, "txtDel_ModuleName");
            this.txtDel_ModuleName.Name = "txtDel_ModuleName";
            this.txtDel_ModuleName.ReadOnly = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // cboDel_Template
            // 
            this.cboDel_Template.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDel_Template.FormattingEnabled = true;
            resources.ApplyResources(this.cboDel_Template, "cboDel_Template");
            this.cboDel_Template.Name = "cboDel_Template";
            this.cboDel_Template.SelectedIndexChanged += new System.EventHandler(this.cboDel_Template_SelectedIndexChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tsDeletedNumber
            // 
            this.tsDeletedNumber.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslLookFor,
            this.tsbCmbLookFor,
            this.tsbCmbStatus,
            this.btnSearch,
            this.tsmRefresh,
            this.tsbHelp});
            resources.ApplyResources(this.tsDeletedNumber, "tsDeletedNumber");
            this.tsDeletedNumber.Name = "tsDeletedNumber";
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
            // 
            // tsbCmbStatus
            // 
            this.tsbCmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsbCmbStatus.Items.AddRange(new object[] {
            resources.GetString("tsbCmbStatus.Items")});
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
            // tsbHelp
            // 
            resources.ApplyResources(this.tsbHelp, "tsbHelp");
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
            // 
            // btnUp
            // 
            this.btnUp.Image = global::NumberGenerator.Properties.Resources.btnMovUp_Image;
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Image = global::NumberGenerator.Properties.Resources.btnMoveDown_Image;
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tbGenerate, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // frmGenerateNumber
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.Name = "frmGenerateNumber";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmGenerateNumber_Load);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tbGenerate.ResumeLayout(false);
            this.tbNewnumbers.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdctrlSelectedBlks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSelectedBlks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riIComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riIDate.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riIDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiDateNew.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiDateNew)).EndInit();
            this.tbbooknumbers.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcBookedNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.tbDeletedNumbers.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDelNos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDelNos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiCheckEdit)).EndInit();
            this.gbModule.ResumeLayout(false);
            this.gbModule.PerformLayout();
            this.tsDeletedNumber.ResumeLayout(false);
            this.tsDeletedNumber.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnBookNos;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.TabControl tbGenerate;
        private System.Windows.Forms.TabPage tbNewnumbers;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtModuleName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cboTemplate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox txtGenNo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TabPage tbbooknumbers;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraGrid.GridControl gcBookedNo;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TabPage tbDeletedNumbers;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.GroupBox gbModule;
        private System.Windows.Forms.TextBox txtDel_ModuleName;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cboDel_Template;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ToolStrip tsDeletedNumber;
        private System.Windows.Forms.ToolStripLabel tslLookFor;
        private System.Windows.Forms.ToolStripComboBox tsbCmbLookFor;
        private System.Windows.Forms.ToolStripComboBox tsbCmbStatus;
        private System.Windows.Forms.ToolStripButton btnSearch;
        private System.Windows.Forms.ToolStripButton tsmRefresh;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolStripButton tsbHelp;
        private DevExpress.XtraGrid.GridControl grdctrlSelectedBlks;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSelectedBlks;
        private DevExpress.XtraGrid.Columns.GridColumn gcBlkId;
        private DevExpress.XtraGrid.Columns.GridColumn gcBlkPosition;
        private DevExpress.XtraGrid.Columns.GridColumn gcBlkCode;
        private DevExpress.XtraGrid.Columns.GridColumn gcBlkDesc;
        private DevExpress.XtraGrid.Columns.GridColumn gcBlkType;
        private DevExpress.XtraGrid.Columns.GridColumn gcDatatype;
        private DevExpress.XtraGrid.Columns.GridColumn gcLength;
        private DevExpress.XtraGrid.Columns.GridColumn gcIsIndependent;
        private DevExpress.XtraGrid.Columns.GridColumn gcStartNo;
        private DevExpress.XtraGrid.Columns.GridColumn gcEndNo;
        private DevExpress.XtraGrid.Columns.GridColumn gcSeperator;
        private DevExpress.XtraGrid.Columns.GridColumn gcDependentQuery;
        private DevExpress.XtraGrid.Columns.GridColumn gcBlkDefaultValue;
        private DevExpress.XtraGrid.Columns.GridColumn gcBlkQuery;
        private DevExpress.XtraGrid.Columns.GridColumn gcNewValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox riIComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn gcDateFormat;
        private System.Windows.Forms.Panel panel7;
        private DevExpress.XtraGrid.GridControl grdDelNos;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDelNos;
        private DevExpress.XtraGrid.Columns.GridColumn gcNumber;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit riIDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit rpiDateNew;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private DevExpress.XtraGrid.Columns.GridColumn gcID;
        private DevExpress.XtraGrid.Columns.GridColumn gcChk;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rpiCheckEdit;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
    }
}
