/*
 * Lets a user maintain the list of predefined values for one numbering block, held in table 0 of a
 * DataSet that the caller supplies through oDsPredefinedLovs. Each row carries SLNO, LOV_VALUE,
 * BLOCK_LOV_ID, BLOCK_ID and a STATUS flag. Rows flagged "R" stay in the table but are hidden by
 * the grid's "STATUS<>'R'" filter, and rows flagged "C" are ones added in this session. New and
 * Edit pass the same DataSet by ref to frmPredefinedBlockLovValue and rebind when it closes, while
 * Remove and the Excel import change the table directly. New, Edit, Remove and import each first
 * run a security check on HELPVALUES through one lazily created security object.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using WMsg;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;

namespace NumberGenerator
{
	/// <summary>
	/// Callers must set oDsPredefinedLovs before the form loads, since the grid and every handler
	/// work on table 0 of that set.
	/// </summary>
	public class frmPredefinedBlockConfigureValues : System.Windows.Forms.Form
	{
		#region Variable Declaration

		/// <summary>
		/// Shared helper received by ref; it supplies the login and application names, error
		/// logging, file-size checks and the report windows used below.
		/// </summary>
		private Shared.Tools oTools;
		/// <summary>
		/// Exposes the working DataSet itself: the getter returns oDsLovs and the setter replaces
		/// it, so changes made in this form are seen through the same instance.
		/// </summary>
		public System.Data.DataSet oDsPredefinedLovs
        {
            get 
            {
                return oDsLovs;
            }
            set 
            {
                oDsLovs = value;
            }
        }
        
      
        /// <summary>
        /// Created by whichever handler needs it first and reused by the others afterwards.
        /// </summary>
        private WSecurity.CSecurity oCSecurity = null;
        /// <summary>
        /// Holds the result of the most recent security check; each handler overwrites it before
        /// deciding.
        /// </summary>
        private bool bSecurity = false;
        private string sLovValue = string.Empty;
        public System.Data.DataSet coDs = new System.Data.DataSet();
		/// <summary>
		/// Block whose values are edited; it is passed unchanged to frmPredefinedBlockLovValue.
		/// </summary>
		public int iBlock_Id = -1;
		public string sBlock_Name = string.Empty;
		/// <summary>
		/// Set by Edit from the focused row's SLNO, not from BLOCK_LOV_ID; this is the row key the
		/// value dialog receives.
		/// </summary>
		public int iBlock_LovId = -1;
        public int iOperation_Type = -1;
        private System.Data.DataSet oDs = new System.Data.DataSet();
        /// <summary>
        /// Working set; only table 0 is used. Remove and import call AcceptChanges after changing
        /// it, so row state records no edits and the STATUS column is the only change marker.
        /// </summary>
        private System.Data.DataSet oDsLovs = new System.Data.DataSet();
        private System.Data.DataTable oDtCharLov = new System.Data.DataTable();
        private bool blMultipleLOV = true;
        private bool bfromNewLov = false;
        private bool bWrenchDriveEnabled = false;
        private int iGenoKey = 0;
        private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.GroupBox gbSearchLogic;
		private System.Windows.Forms.RadioButton rdbAnd;
		private System.Windows.Forms.RadioButton rdbOr;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ToolStripButton tslEdit;
		private System.Windows.Forms.ToolStripButton tslRemove;
		private System.Windows.Forms.ToolStripButton tslClose;
        private DevExpress.XtraGrid.GridControl gcLOVSelect;
        private DevExpress.XtraGrid.Views.Grid.GridView gvLOVSelect;
        private DevExpress.XtraGrid.Columns.GridColumn gcBlockLOVId;
        private DevExpress.XtraGrid.Columns.GridColumn gcLOVValue;
        private ToolStripButton tbsNew;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gcLOVId;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn grdSlno;
        private ToolStripDropDownButton tsdImportFromExcel;
        private ToolStripMenuItem generateTemplateToolStripMenuItem;
        private ToolStripMenuItem importValuesToolStripMenuItem;

		#endregion

		#region Constructor
		public frmPredefinedBlockConfigureValues(ref Shared.Tools roTools,int iBlockId,string sBlockName,int iOperationType)
		{
			InitializeComponent();
			oTools = roTools;
			iBlock_Id= iBlockId;
			sBlock_Name = sBlockName;
            iOperation_Type = iOperationType;
        }
		#endregion

		#region UserDefinedFunctions

        /// <summary>
        /// Binds the grid to the filtered default view, but only when table 0 exists and has at
        /// least one row. Otherwise, or if anything throws, the grid keeps no data source until a
        /// later handler rebinds it.
        /// </summary>
        private void LoadLov()
        {
            int iStatus = -1;
            string[] saParam = new string[3];
            try
            {
                if (oDsLovs != null && oDsLovs.Tables.Count > 0 && oDsLovs.Tables[0].Rows.Count > 0)
                {
                    // Filtering the view instead of deleting rows keeps flagged rows in the set
                    // the caller reads back.
                    oDsLovs.Tables[0].DefaultView.RowFilter = "STATUS<>'R'";
                    gcLOVSelect.DataSource = oDsLovs.Tables[0].DefaultView;
                }

            }
            catch (Exception ex)
            {

            }
            finally
            {

            }

        }
		#endregion

		#region Designer Generated Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Required method for Designer support  do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPredefinedBlockConfigureValues));
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tbsNew = new System.Windows.Forms.ToolStripButton();
            this.tslEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslRemove = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tslClose = new System.Windows.Forms.ToolStripButton();
            this.tsdImportFromExcel = new System.Windows.Forms.ToolStripDropDownButton();
            this.generateTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gbSearchLogic = new System.Windows.Forms.GroupBox();
            this.rdbAnd = new System.Windows.Forms.RadioButton();
            this.rdbOr = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.gcLOVSelect = new DevExpress.XtraGrid.GridControl();
            this.gvLOVSelect = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grdSlno = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcBlockLOVId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcLOVValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcLOVId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.gbSearchLogic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcLOVSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLOVSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = 1;
            this.repositoryItemCheckEdit1.ValueUnchecked = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbsNew,
            this.tslEdit,
            this.toolStripSeparator1,
            this.tslRemove,
            this.toolStripSeparator2,
            this.tslClose,
            this.tsdImportFromExcel});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tbsNew
            // 
            resources.ApplyResources(this.tbsNew, "tbsNew");
            this.tbsNew.Name = "tbsNew";
            this.tbsNew.Click += new System.EventHandler(this.tbsNew_Click);
            // 
            // tslEdit
            // 
            resources.ApplyResources(this.tslEdit, "tslEdit");
            this.tslEdit.Name = "tslEdit";
            this.tslEdit.Click += new System.EventHandler(this.tslEdit_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tslRemove
            // 
            resources.ApplyResources(this.tslRemove, "tslRemove");
            this.tslRemove.Name = "tslRemove";
            this.tslRemove.Click += new System.EventHandler(this.tslRemove_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tslClose
            // 
            resources.ApplyResources(this.tslClose, "tslClose");
            this.tslClose.Name = "tslClose";
            this.tslClose.Click += new System.EventHandler(this.tslClose_Click);
            // 
            // tsdImportFromExcel
            // 
            this.tsdImportFromExcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsdImportFromExcel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.generateTemplateToolStripMenuItem,
            this.importValuesToolStripMenuItem});
            resources.ApplyResources(this.tsdImportFromExcel, "tsdImportFromExcel");
            this.tsdImportFromExcel.Name = "tsdImportFromExcel";
            // 
            // generateTemplateToolStripMenuItem
            // 
            this.generateTemplateToolStripMenuItem.Name = "generateTemplateToolStripMenuItem";
            resources.ApplyResources(this.generateTemplateToolStripMenuItem, "generateTemplateToolStripMenuItem");
            this.generateTemplateToolStripMenuItem.Click += new System.EventHandler(this.generateTemplateToolStripMenuItem_Click);
            // 
            // importValuesToolStripMenuItem
            // 
            this.importValuesToolStripMenuItem.Name = "importValuesToolStripMenuItem";
            resources.ApplyResources(this.importValuesToolStripMenuItem, "importValuesToolStripMenuItem");
            this.importValuesToolStripMenuItem.Click += new System.EventHandler(this.importValuesToolStripMenuItem_Click);
            // 
            // gbSearchLogic
            // 
            this.gbSearchLogic.Controls.Add(this.rdbAnd);
            this.gbSearchLogic.Controls.Add(this.rdbOr);
            this.gbSearchLogic.Controls.Add(this.label1);
            resources.ApplyResources(this.gbSearchLogic, "gbSearchLogic");
            this.gbSearchLogic.Name = "gbSearchLogic";
            this.gbSearchLogic.TabStop = false;
            // 
            // rdbAnd
            // 
            resources.ApplyResources(this.rdbAnd, "rdbAnd");
            this.rdbAnd.Name = "rdbAnd";
            this.rdbAnd.UseVisualStyleBackColor = true;
            // 
            // rdbOr
            // 
            resources.ApplyResources(this.rdbOr, "rdbOr");
            this.rdbOr.Checked = true;
            this.rdbOr.Name = "rdbOr";
            this.rdbOr.TabStop = true;
            this.rdbOr.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // gcLOVSelect
            // 
            resources.ApplyResources(this.gcLOVSelect, "gcLOVSelect");
            this.gcLOVSelect.MainView = this.gvLOVSelect;
            this.gcLOVSelect.Name = "gcLOVSelect";
            this.gcLOVSelect.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit2});
            this.gcLOVSelect.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvLOVSelect});
            // 
            // gvLOVSelect
            // 
            this.gvLOVSelect.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.grdSlno,
            this.gcBlockLOVId,
            this.gcLOVValue,
            this.gcLOVId});
            this.gvLOVSelect.GridControl = this.gcLOVSelect;
            this.gvLOVSelect.Name = "gvLOVSelect";
            this.gvLOVSelect.OptionsView.ShowAutoFilterRow = true;
            this.gvLOVSelect.OptionsView.ShowGroupPanel = false;
            // 
            // grdSlno
            // 
            resources.ApplyResources(this.grdSlno, "grdSlno");
            this.grdSlno.FieldName = "SLNO";
            this.grdSlno.Name = "grdSlno";
            this.grdSlno.OptionsColumn.AllowEdit = false;
            // 
            // gcBlockLOVId
            // 
            resources.ApplyResources(this.gcBlockLOVId, "gcBlockLOVId");
            this.gcBlockLOVId.FieldName = "BLOCK_LOV_ID";
            this.gcBlockLOVId.Name = "gcBlockLOVId";
            this.gcBlockLOVId.OptionsColumn.AllowEdit = false;
            this.gcBlockLOVId.OptionsColumn.AllowMove = false;
            this.gcBlockLOVId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcBlockLOVId.OptionsColumn.ReadOnly = true;
            this.gcBlockLOVId.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcLOVValue
            // 
            resources.ApplyResources(this.gcLOVValue, "gcLOVValue");
            this.gcLOVValue.FieldName = "LOV_VALUE";
            this.gcLOVValue.Name = "gcLOVValue";
            this.gcLOVValue.OptionsColumn.AllowEdit = false;
            this.gcLOVValue.OptionsColumn.AllowMove = false;
            this.gcLOVValue.OptionsColumn.ReadOnly = true;
            this.gcLOVValue.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcLOVId
            // 
            resources.ApplyResources(this.gcLOVId, "gcLOVId");
            this.gcLOVId.FieldName = "BLOCK_ID";
            this.gcLOVId.MinWidth = 10;
            this.gcLOVId.Name = "gcLOVId";
            this.gcLOVId.OptionsColumn.AllowEdit = false;
            this.gcLOVId.OptionsColumn.AllowMove = false;
            this.gcLOVId.OptionsColumn.ReadOnly = true;
            this.gcLOVId.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.ValueChecked = 1;
            this.repositoryItemCheckEdit2.ValueUnchecked = 0;
            // 
            // frmPredefinedBlockConfigureValues
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gcLOVSelect);
            this.Controls.Add(this.gbSearchLogic);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPredefinedBlockConfigureValues";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPredefinedBlockConfigureValues_FormClosing);
            this.Load += new System.EventHandler(this.frmBlockConfigureValues_Load);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.gbSearchLogic.ResumeLayout(false);
            this.gbSearchLogic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcLOVSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLOVSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		#region Events
		/// <summary>
		/// Fills the grid first, then hands the form to CWEIManager.Initialise with the executing
		/// module's name and the form's name. Any exception is logged, and a failure of the logger
		/// itself is ignored.
		/// </summary>
		private void frmBlockConfigureValues_Load(object sender, System.EventArgs e)
        {
            string sSql = string.Empty;
			try
			{
                LoadLov();
				Object obj;
				int iRetVal;
				string Statement = string.Empty;
				Shared.CWEIManager objCWEI=null;
				objCWEI = new Shared.CWEIManager(ref oTools);
				obj=this;
				
				Statement = "";
				iRetVal = objCWEI.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref obj, ref Statement);
				// A result other than 1 is not acted on, so the form stays as loaded.
				if(iRetVal != 1)
				{
				}
				
			}
			catch(Exception ex)
			{
				try
				{
					oTools.ErrorLog(ex.ToString(),ex.Message,"frmBlockConfigureValues_Load ","frmBlockConfigureValues"," NumberGenerator");
				}
				catch
				{}
			}
		}

		private void tslClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		
		private void tsmSearchIn_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		private void tsmcbLookFor_TextChanged(object sender, System.EventArgs e)
		{
		
		}
        #endregion

        /// <summary>
        /// Opens the value dialog in add mode, with key -1, on the shared DataSet. This form is
        /// hidden while the modal dialog runs and shown again afterwards.
        /// </summary>
        private void tbsNew_Click(object sender, EventArgs e)
        {
            string[] paramList = new string[1];
            string statement = string.Empty;
            int retVal = -1;
            try
            {
                int iStatus = -1;
                string sSearchCondition = string.Empty;
                if (oCSecurity == null) oCSecurity = new WSecurity.CSecurity(ref oTools);
                bSecurity = false;
                bSecurity = oCSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.HELPVALUES, 44, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.CAN_DO_NEW, ref sSearchCondition);

                // The action stops only when the check fails and also returns a message, which is
                // then shown as the warning text.
                if (!bSecurity && sSearchCondition != string.Empty)
                {
                    MessageBox.Show(sSearchCondition, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                this.Hide();
                // oDsLovs is passed by ref, so whatever the dialog adds lands in the same table
                // this form displays.
                frmPredefinedBlockLovValue frmpblv = new frmPredefinedBlockLovValue(ref oTools, iBlock_Id, -1,ref oDsLovs);
                frmpblv.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                frmpblv.ShowDialog();
                frmpblv.Dispose();
                this.Show();
                // Rebinding after the dialog closes applies the hidden-row filter to any rows the
                // dialog added or flagged.
                oDsLovs.Tables[0].DefaultView.RowFilter = "STATUS<>'R'";
                gcLOVSelect.DataSource = oDsLovs.Tables[0].DefaultView;
            }
            catch (Exception ex)
            {
                // Shows the message and logs the exception; errors from logging are swallowed, so
                // the user sees only the first failure.
                if (ex.Message.Length > 0) MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, " tbsNew_Click ", this.Name, " NumberGenerator");
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Opens the value dialog for the focused row and passes its SLNO as the row key. With no
        /// rows or no focused row it shows M_16637 and does nothing else.
        /// </summary>
        private void tslEdit_Click(object sender, EventArgs e)
        {
            try
            {
                int iStatus = -1;
                string sSearchCondition = string.Empty;
                if (oCSecurity == null) oCSecurity = new WSecurity.CSecurity(ref oTools);
                bSecurity = false;
                bSecurity = oCSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.HELPVALUES, 44, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.CAN_DO_MODIFY, ref sSearchCondition);

                if (!bSecurity && sSearchCondition != string.Empty)
                {
                    MessageBox.Show(sSearchCondition, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (gvLOVSelect.RowCount > 0 && gvLOVSelect.GetFocusedRow() != null)
                {
                    // If SLNO does not parse, TryParse leaves iBlock_LovId at 0.
                    int.TryParse(gvLOVSelect.GetFocusedDataRow()["SLNO"].ToString(), out iBlock_LovId);
                    this.Hide();
                    frmPredefinedBlockLovValue frmpblv = new frmPredefinedBlockLovValue(ref oTools, iBlock_Id, iBlock_LovId,ref oDsLovs);
                    frmpblv.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                    frmpblv.ShowDialog();
                    frmpblv.Dispose();
                    this.Show();
                    oDsLovs.Tables[0].DefaultView.RowFilter = "STATUS<>'R'";
                    gcLOVSelect.DataSource = oDsLovs.Tables[0].DefaultView;

                }
                else
                {
                    MessageBox.Show(MsgManager.GetMessage("M_16637"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

            }
            catch (Exception ex)
            {
                if (ex.Message.Length > 0) 
                    MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, " tbsEdit_Click ", this.Name, " NumberGenerator");
                }
                catch
                { }
            }
        }

        /// <summary>
        /// After a Yes to M_204, deletes or flags the focused row, then renumbers SLNO so the
        /// visible rows read 1..n.
        /// </summary>
        private void tslRemove_Click(object sender, EventArgs e)
        {
            int iRetVal = -1;
            try
            {
                int iStatus = -1;
                string sSearchCondition="";
                if (oCSecurity == null) oCSecurity = new WSecurity.CSecurity(ref oTools);
                bSecurity = false;
                bSecurity = oCSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.HELPVALUES, 44, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.CAN_DO_DELETE, ref sSearchCondition);

                if (!bSecurity && sSearchCondition != string.Empty)
                {
                    MessageBox.Show(sSearchCondition, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (gvLOVSelect.RowCount > 0 && gvLOVSelect.GetFocusedDataRow() != null)
                {
                    if (MessageBox.Show(MsgManager.GetMessage("M_204"),
                        oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The row is found again in table 0 by its SLNO. An unparsable SLNO leaves
                        // iRetVal at 0, and the Select then looks for SLNO=0.
                        int.TryParse(gvLOVSelect.GetFocusedDataRow()["SLNO"].ToString(), out iRetVal);
                        DataRow[] oFoundRow = oDsLovs.Tables[0].Select("SLNO=" + iRetVal);
                        if (oFoundRow.Length > 0)
                        {
                            // A "C" row was added in this form and is dropped outright. Any other
                            // row is only flagged "R", so it stays in the set the caller reads
                            // back.
                            if (oFoundRow[0]["STATUS"].ToString() == "C")
                                oDsLovs.Tables[0].Rows.Remove(oFoundRow[0]);
                            else
                                oFoundRow[0]["STATUS"] = "R";

                            oDsLovs.AcceptChanges();
                            // Renumbering walks the table in row order: visible rows get 1, 2, 3…
                            // and flagged rows get -1. Example: rows numbered 1, 2, 3 where row 2
                            // is not "C" end as 1, -1, 2; had row 2 been "C", the remaining rows
                            // would read 1, 2.
                            int count1 = 1;
                            for (int ctr = 0; ctr < oDsLovs.Tables[0].Rows.Count; ctr++)
                            {
                                if (oDsLovs.Tables[0].Rows[ctr]["STATUS"].ToString() == "R")
                                {
                                    oDsLovs.Tables[0].Rows[ctr]["SLNO"] = -1;
                                }
                                else
                                {
                                    oDsLovs.Tables[0].Rows[ctr]["SLNO"] = count1;
                                    count1++;
                                }
                            }
                            oDsLovs.AcceptChanges();
                        }

                        // Runs even when no row matched, so the grid reflects the table after
                        // every confirmed Remove.
                        oDsLovs.Tables[0].DefaultView.RowFilter = "STATUS<>'R'";
                        gcLOVSelect.DataSource = oDsLovs.Tables[0].DefaultView;
                    }
                }
                else
                {
                    MessageBox.Show(MsgManager.GetMessage("M_16637"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

            }
            catch (Exception ex)
            {
                if (ex.Message.Length > 0) MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, " tslRemove_Click ", this.Name, " NumberGenerator");
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Merges oDsLovs into the set that oDsPredefinedLovs returns. If the merge throws, the
        /// error is shown and logged, and the close still goes ahead because the event is not
        /// cancelled.
        /// </summary>
        private void frmPredefinedBlockConfigureValues_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                oDsPredefinedLovs.Merge(oDsLovs);
            }
            catch (Exception ex)
            {
                if (ex.Message.Length > 0) MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, " frmPredefinedBlockConfigureValues_FormClosing ", this.Name, " NumberGenerator");
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Asks ExcelInterface for a template named after the block whose header is "Value*", the
        /// same column name the import requires.
        /// </summary>
        private void generateTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                AppLink.ExcelInterface objExcelInter = new AppLink.ExcelInterface();
                string titleText = "Value*";
                string fileName = sBlock_Name;
                string sFilePath = string.Empty;
                // A result below 1 raises sFilePath as the error text. On success the user is told
                // only when sFilePath comes back empty, and fileName, which the call may update by
                // ref, is passed to showCopyCompleted.
                if (objExcelInter.GeneratePreDefinedBlockLovs_ExcelTemplateSSG(titleText, ref  fileName, ref sFilePath) < 1)
                    throw new ApplicationException(sFilePath);
                if (sFilePath.Length == 0)
                {
                    MessageBox.Show("Template generated successfully.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    oTools.oIShowObj.showCopyCompleted(0, fileName, false, null);
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.Length > 0) MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, " frmPredefinedBlockConfigureValues_FormClosing ", this.Name, " NumberGenerator");
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Reads table 0 of the DataSet built from a chosen Excel file, adds each acceptable
        /// "Value*" entry as a new "C" row, and shows rejected rows with their reasons. Accepted
        /// rows stay added even when others in the same file fail.
        /// </summary>
        private void importValuesToolStripMenuItem_Click(object sender, EventArgs e)
        {

            string fileName = string.Empty;
            AppLink.ExcelInterface excelint = new AppLink.ExcelInterface(ref oTools);
            DataSet dsInsert = new DataSet();
            // Set to 1 when any row is rejected; it decides whether the error window appears.
            int blError = -1;
            string error = string.Empty;
            OpenFileDialog openFileDialog = null;
            try
            {
                // Importing adds values, so it needs the same right as New.
                string sSearchCondition = string.Empty;
                if (oCSecurity == null) oCSecurity = new WSecurity.CSecurity(ref oTools);
                bSecurity = oCSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.HELPVALUES, 44, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.CAN_DO_NEW, ref sSearchCondition);
                if (!bSecurity && sSearchCondition != string.Empty)
                {
                    MessageBox.Show(sSearchCondition, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                openFileDialog = new OpenFileDialog();
                openFileDialog.RestoreDirectory = true;
                openFileDialog.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";
                // Cancelling is turned into an exception, so the catch shows "Operation was
                // cancelled." as a warning.
                if (openFileDialog.ShowDialog() == DialogResult.Cancel)
                {
                    throw new Exception("Operation was cancelled.");
                }
                string filepath = string.Empty;
                long size = -1;
                // Each selected file's size is checked. When CheckFileSizeExceedsAllowedSize
                // returns anything but 1, the text it puts in filepath is shown and the import
                // stops before any read.
                for (int count = 0; count < openFileDialog.FileNames.Length; count++)
                {
                    filepath = string.Empty;
                    size = (new System.IO.FileInfo(openFileDialog.FileNames[count])).Length;
                    if (oTools.CheckFileSizeExceedsAllowedSize(size, false, ref filepath) != 1)
                    {
                        MessageBox.Show(filepath, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                }
                fileName = openFileDialog.FileName.ToString().Trim();
                if (fileName == "")
                {
                    throw new ApplicationException("Please select an excel template.");
                }
                // A file that FileInUse reports as in use is refused with M_3870 before it is
                // read.
                if (oTools.oIShowObj.FileInUse(fileName))
                {
                    throw new ApplicationException(MsgManager.GetMessage("M_3870"));
                }
                if (excelint.GetExcelDataToDataSetSSG(fileName, ref dsInsert) < 1)
                    throw new ApplicationException("Invalid Excel Template");

                // A template with a header but no data rows stops here with its own message; the
                // next block runs only for a non-empty table.
                if (dsInsert != null && dsInsert.Tables.Count > 0 && dsInsert.Tables[0].Rows.Count == 0)
                {
                    throw new Exception("No data available in the excel template.");
                }
                if (dsInsert != null && dsInsert.Tables.Count > 0 && dsInsert.Tables[0].Rows.Count > 0)
                {
                    // The header must be "Value*", the title the template generator writes.
                    if (!dsInsert.Tables[0].Columns.Contains("Value*")) throw new Exception(MsgManager.GetMessage("M_17674"));
                    // Error is always created fresh, replacing any column of that name in the
                    // file, so the report shows only the reasons set below.
                    if (!dsInsert.Tables[0].Columns.Contains("Error")) dsInsert.Tables[0].Columns.Add("Error", typeof(string));
                    else
                    {
                        dsInsert.Tables[0].Columns.Remove("Error");
                        dsInsert.Tables[0].Columns.Add("Error", typeof(string));
                    }
                   

                    for (int iRecCcount = 0; iRecCcount < dsInsert.Tables[0].Rows.Count; iRecCcount++)
                    {
                        // The duplicate check covers every row of table 0, hidden "R" rows
                        // included, with the value passed through CompileSQL before it goes into
                        // the filter. Accepted rows are added as the loop runs, so a value
                        // repeated within the file is accepted once and flagged for each later
                        // repeat.
                        DataRow[] foundRows = oDsLovs.Tables[0].Select("LOV_VALUE='"+oTools.CompileSQL(dsInsert.Tables[0].Rows[iRecCcount]["Value*"].ToString().Trim())+"'");
                        if (foundRows.Length > 0)
                        {
                            dsInsert.Tables[0].Rows[iRecCcount]["Error"] = MsgManager.GetMessage("M_17673");
                            blError = 1;
                            continue;

                        }
                        // Values longer than five characters after trimming are rejected with
                        // M_17676: "ABCDE" is accepted and "ABCDEF" is not.
                        if (dsInsert.Tables[0].Rows[iRecCcount]["Value*"].ToString().Trim().Length > 5)
                        {
                            dsInsert.Tables[0].Rows[iRecCcount]["Error"] = MsgManager.GetMessage("M_17676");
                            blError = 1;
                            continue;
                        }
                        
                        DataRow oInsertedRow = oDsLovs.Tables[0].NewRow();

                        // BLOCK_ID and BLOCK_LOV_ID of -1 with STATUS "C" mark a row added here,
                        // so Remove drops it outright. With three visible rows and one flagged
                        // "R", the new row gets SLNO 4.
                        oInsertedRow["BLOCK_ID"] = -1;
                        // Numbered after the rows not flagged "R" (1..n), as New numbers its rows.
                        oInsertedRow["SLNO"] = oDsLovs.Tables[0].Select("STATUS<>'R'").Length + 1;
                        oInsertedRow["BLOCK_LOV_ID"] = -1;
                        oInsertedRow["LOV_VALUE"] = dsInsert.Tables[0].Rows[iRecCcount]["Value*"].ToString().Trim();
                        oInsertedRow["STATUS"] = "C";
                        oDsLovs.Tables[0].Rows.Add(oInsertedRow);
                        oDsLovs.AcceptChanges();

                    }

                    if (blError == 1)
                    {
                        // dsInsert is shown whole, so the window lists accepted rows with an empty
                        // Error alongside rejected rows and their reasons.
                        oTools.oIShowObj.ShowMultipleHelpWindow("Failed to import values to the numbering block '" + sBlock_Name + "'.", dsInsert, "Pre-Defined Lov", true, ref error);

                    }
                }
                // The grid is rebound with the hidden-row filter whether or not any row failed.
                oDsLovs.AcceptChanges();
                oDsLovs.Tables[0].DefaultView.RowFilter = "STATUS<>'R'";
                gcLOVSelect.DataSource = oDsLovs.Tables[0].DefaultView;

            }
            catch (Exception ex)
            {
                if (ex.Message.Length > 0) MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "importValuesToolStripMenuItem_Click", this.Name, " NumberGenerator");
                }
                catch
                { }
            }
            finally
            {
                // The dialog is disposed on every path that created it, including cancel and the
                // early returns.
                if (openFileDialog != null) openFileDialog.Dispose();
            }
        }

    }
}
