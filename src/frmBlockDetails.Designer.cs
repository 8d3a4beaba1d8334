namespace NumberGenerator
{
    partial class frmBlockDetails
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBlockDetails));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtDefaultValue = new System.Windows.Forms.TextBox();
            this.cboDateFormat = new System.Windows.Forms.ComboBox();
            this.cboDataType = new System.Windows.Forms.ComboBox();
            this.nudBlockLength = new System.Windows.Forms.NumericUpDown();
            this.cboBlockType = new System.Windows.Forms.ComboBox();
            this.lblDefaultValue = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtBlockDesc = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtBlockCode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lnkConfigureTheValues = new System.Windows.Forms.LinkLabel();
            this.pnlSQL = new System.Windows.Forms.Panel();
            this.btnCheck = new System.Windows.Forms.Button();
            this.rtbSql = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSelectGenelogy = new System.Windows.Forms.Button();
            this.tlpnlOperations = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2.SuspendLayout();
            this.tblMain.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBlockLength)).BeginInit();
            this.pnlSQL.SuspendLayout();
            this.tlpnlOperations.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tblMain);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
            // 
            // tblMain
            // 
            resources.ApplyResources(this.tblMain, "tblMain");
            this.tblMain.Controls.Add(this.panel2, 0, 0);
            this.tblMain.Controls.Add(this.pnlSQL, 0, 1);
            this.tblMain.Name = "tblMain";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtDefaultValue);
            this.panel2.Controls.Add(this.cboDateFormat);
            this.panel2.Controls.Add(this.cboDataType);
            this.panel2.Controls.Add(this.nudBlockLength);
            this.panel2.Controls.Add(this.cboBlockType);
            this.panel2.Controls.Add(this.lblDefaultValue);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.txtBlockDesc);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.txtBlockCode);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.lnkConfigureTheValues);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // txtDefaultValue
            // 
            resources.ApplyResources(this.txtDefaultValue, "txtDefaultValue");
            this.txtDefaultValue.Name = "txtDefaultValue";
            // 
            // cboDateFormat
            // 
            this.cboDateFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDateFormat.FormattingEnabled = true;
            this.cboDateFormat.Items.AddRange(new object[] {
            resources.GetString("cboDateFormat.Items"),
            resources.GetString("cboDateFormat.Items1"),
            resources.GetString("cboDateFormat.Items2"),
            resources.GetString("cboDateFormat.Items3"),
            resources.GetString("cboDateFormat.Items4"),
            resources.GetString("cboDateFormat.Items5"),
            resources.GetString("cboDateFormat.Items6"),
            resources.GetString("cboDateFormat.Items7"),
            resources.GetString("cboDateFormat.Items8")});
            resources.ApplyResources(this.cboDateFormat, "cboDateFormat");
            this.cboDateFormat.Name = "cboDateFormat";
            this.cboDateFormat.SelectedIndexChanged += new System.EventHandler(this.cboDateFormat_SelectedIndexChanged);
            // 
            // cboDataType
            // 
            this.cboDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDataType.FormattingEnabled = true;
            this.cboDataType.Items.AddRange(new object[] {
            resources.GetString("cboDataType.Items"),
            resources.GetString("cboDataType.Items1"),
            resources.GetString("cboDataType.Items2")});
            resources.ApplyResources(this.cboDataType, "cboDataType");
            this.cboDataType.Name = "cboDataType";
            this.cboDataType.SelectedIndexChanged += new System.EventHandler(this.cboDataType_SelectedIndexChanged);
            // 
            // nudBlockLength
            // 
            resources.ApplyResources(this.nudBlockLength, "nudBlockLength");
            this.nudBlockLength.Name = "nudBlockLength";
            // 
            // cboBlockType
            // 
            this.cboBlockType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBlockType.FormattingEnabled = true;
            this.cboBlockType.Items.AddRange(new object[] {
            resources.GetString("cboBlockType.Items"),
            resources.GetString("cboBlockType.Items1"),
            resources.GetString("cboBlockType.Items2"),
            resources.GetString("cboBlockType.Items3"),
            resources.GetString("cboBlockType.Items4")});
            resources.ApplyResources(this.cboBlockType, "cboBlockType");
            this.cboBlockType.Name = "cboBlockType";
            this.cboBlockType.SelectedIndexChanged += new System.EventHandler(this.cboBlockType_SelectedIndexChanged);
            // 
            // lblDefaultValue
            // 
            resources.ApplyResources(this.lblDefaultValue, "lblDefaultValue");
            this.lblDefaultValue.Name = "lblDefaultValue";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtBlockDesc
            // 
            resources.ApplyResources(this.txtBlockDesc, "txtBlockDesc");
            this.txtBlockDesc.Name = "txtBlockDesc";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtBlockCode
            // 
            resources.ApplyResources(this.txtBlockCode, "txtBlockCode");
            this.txtBlockCode.Name = "txtBlockCode";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lnkConfigureTheValues
            // 
            resources.ApplyResources(this.lnkConfigureTheValues, "lnkConfigureTheValues");
            this.lnkConfigureTheValues.LinkColor = System.Drawing.Color.Blue;
            this.lnkConfigureTheValues.Name = "lnkConfigureTheValues";
            this.lnkConfigureTheValues.TabStop = true;
            this.lnkConfigureTheValues.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkConfigureTheValues_LinkClicked);
            // 
            // pnlSQL
            // 
            this.pnlSQL.Controls.Add(this.btnCheck);
            this.pnlSQL.Controls.Add(this.rtbSql);
            this.pnlSQL.Controls.Add(this.label1);
            resources.ApplyResources(this.pnlSQL, "pnlSQL");
            this.pnlSQL.Name = "pnlSQL";
            // 
            // btnCheck
            // 
            resources.ApplyResources(this.btnCheck, "btnCheck");
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // rtbSql
            // 
            resources.ApplyResources(this.rtbSql, "rtbSql");
            this.rtbSql.Name = "rtbSql";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnSelectGenelogy
            // 
            resources.ApplyResources(this.btnSelectGenelogy, "btnSelectGenelogy");
            this.btnSelectGenelogy.Name = "btnSelectGenelogy";
            this.btnSelectGenelogy.UseVisualStyleBackColor = true;
            this.btnSelectGenelogy.Click += new System.EventHandler(this.btnSelectGenelogy_Click);
            // 
            // tlpnlOperations
            // 
            resources.ApplyResources(this.tlpnlOperations, "tlpnlOperations");
            this.tlpnlOperations.Controls.Add(this.btnCancel, 4, 0);
            this.tlpnlOperations.Controls.Add(this.btnOk, 3, 0);
            this.tlpnlOperations.Controls.Add(this.btnSelectGenelogy, 2, 0);
            this.tlpnlOperations.Controls.Add(this.btnApply, 0, 0);
            this.tlpnlOperations.Name = "tlpnlOperations";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // frmBlockDetails
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tlpnlOperations);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBlockDetails";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBlockDetails_FormClosing);
            this.Load += new System.EventHandler(this.frmBlockDetails_Load);
            this.groupBox2.ResumeLayout(false);
            this.tblMain.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBlockLength)).EndInit();
            this.pnlSQL.ResumeLayout(false);
            this.pnlSQL.PerformLayout();
            this.tlpnlOperations.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TableLayoutPanel tlpnlOperations;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnSelectGenelogy;
        private System.Windows.Forms.TableLayoutPanel tblMain;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ComboBox cboDataType;
        private System.Windows.Forms.NumericUpDown nudBlockLength;
        private System.Windows.Forms.ComboBox cboBlockType;
        private System.Windows.Forms.TextBox txtDefaultValue;
        private System.Windows.Forms.Label lblDefaultValue;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtBlockDesc;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtBlockCode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pnlSQL;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.RichTextBox rtbSql;
        private System.Windows.Forms.ComboBox cboDateFormat;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel lnkConfigureTheValues;
    }
}
