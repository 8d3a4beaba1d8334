namespace NumberGenerator
{
    partial class frmWhereUsed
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWhereUsed));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.xtlWhereused = new DevExpress.XtraTreeList.TreeList();
            this.tcTmplCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tcTmplDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlWhereused)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.xtlWhereused, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // xtlWhereused
            // 
            this.xtlWhereused.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tcTmplCode,
            this.tcTmplDesc});
            resources.ApplyResources(this.xtlWhereused, "xtlWhereused");
            this.xtlWhereused.Name = "xtlWhereused";
            this.xtlWhereused.OptionsMenu.EnableColumnMenu = false;
            this.xtlWhereused.OptionsMenu.EnableFooterMenu = false;
            this.xtlWhereused.OptionsView.ShowRoot = false;
            // 
            // tcTmplCode
            // 
            resources.ApplyResources(this.tcTmplCode, "tcTmplCode");
            this.tcTmplCode.FieldName = "TEMPLATE_CODE";
            this.tcTmplCode.Name = "tcTmplCode";
            this.tcTmplCode.OptionsColumn.AllowEdit = false;
            this.tcTmplCode.OptionsColumn.AllowMove = false;
            // 
            // tcTmplDesc
            // 
            resources.ApplyResources(this.tcTmplDesc, "tcTmplDesc");
            this.tcTmplDesc.FieldName = "TEMPLATE_DESC";
            this.tcTmplDesc.Name = "tcTmplDesc";
            this.tcTmplDesc.OptionsColumn.AllowEdit = false;
            this.tcTmplDesc.OptionsColumn.AllowMove = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.btnClose, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmWhereUsed
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWhereUsed";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmWhereUsed_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlWhereused)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraTreeList.TreeList xtlWhereused;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button btnClose;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcTmplCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcTmplDesc;
    }
}
