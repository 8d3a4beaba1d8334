/*
 * Shows the list of values stored for one number-generator template block in a grid. The user can
 * pick a value into sLOV, or add, edit and remove entries. The constructor copies the caller's
 * template DataSet, and Load checks it, reads its IDs and calls FillLOV, which asks the
 * Nucleus_GateWay service for the rows and binds them to the grid. Add, edit and remove first pass
 * the same security check. Add and edit open frmIndepentLovEntry and take back its oDSIndLOV as
 * the new list. Select, double-click and close all hide the form rather than close it, so sLOV can
 * still be read afterwards.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WMsg;
using WSecurity;

namespace NumberGenerator
{	
	public class frmIndependentLov : System.Windows.Forms.Form
	{		
		/// <summary>
		/// Shared tools handle used for security checks, error logging, service calls and the
		/// application name in message boxes.
		/// </summary>
		Shared.Tools oTools;
		/// <summary>
		/// Read from row 0 of the template in Load; stays 0 if the text does not parse, which stops
		/// FillLOV from running.
		/// </summary>
		int iTemplateID = 0;
		int iBlockId = 0;
		/// <summary>
		/// Current list rows, with table 0 bound to the grid; add and edit replace it with a copy
		/// of the entry dialog's DataSet.
		/// </summary>
		DataSet oDsLOV = new DataSet();
		/// <summary>
		/// Private copy of the caller's template; only row 0 of table 0 is read.
		/// </summary>
		DataSet oDSTemplate = new DataSet();
		string sTable = "";
		/// <summary>
		/// Trimmed DATA_TYPE of the template; DeleteLOV compares its upper-case form to NUMERIC or
		/// ALPHABET to pick the key type for Rows.Find.
		/// </summary>
		string sDataType = "";
		System.Windows.Forms.ToolStripButton btnAdd;
		System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		System.Windows.Forms.ToolStripButton btnProperties;
		System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		System.Windows.Forms.ToolStripButton btnRemove;
		System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		System.Windows.Forms.ToolStripButton btnClose;
		private System.Windows.Forms.ToolStripButton btnSelect;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		/// <summary>
		/// Holds toolStripButton1 to 5, which reuse the Select, Add, Properties, Remove and Close
		/// handlers in that order.
		/// </summary>
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripButton toolStripButton3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripButton toolStripButton4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripButton toolStripButton5;
		/// <summary>
		/// Picked VALUE text; SelectValue does not clear it, so it keeps an earlier pick when
		/// nothing new is selected.
		/// </summary>
		public string sLOV = "";


        #region Auto Code
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private DevExpress.XtraGrid.GridControl grdctrlLOV;
		private DevExpress.XtraGrid.Views.Grid.GridView gvLOV;
		private DevExpress.XtraGrid.Columns.GridColumn gcDesciption;
        private DevExpress.XtraGrid.Columns.GridColumn gcValue;

		/// <summary>
		/// Builds the controls only; oTools and the template are left unset.
		/// </summary>
		public frmIndependentLov()
		{
			InitializeComponent();
		}
		#endregion


		/// <summary>
		/// The template is copied so changes here stay off the caller's DataSet, while oTools is
		/// shared as the same reference.
		/// </summary>
		public frmIndependentLov(ref DataSet roDsTempl, ref Shared.Tools roTools)
		{
			oDSTemplate = roDsTempl.Copy();
			oTools = roTools;
			InitializeComponent();
		}


		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			string sError = string.Empty;
			CSecurity oSecurity = null;			
			try
			{
				oSecurity = new CSecurity(ref oTools);
				// On refusal shows message M_4696 and stops before any dialog opens.
				if(oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.NUMBER_GENERATOR,44,oTools.LoginName,CSecurity.SecurityAccess.SEC_ACCESS_14,ref sError) == false)
				{
					MessageBox.Show(WMsg.MsgManager.GetMessage("M_4696"),oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}

				// Mode 0 with an empty value; the template and the current list are handed to the
				// entry dialog.
				frmIndepentLovEntry frmLOVEntryDlg = new frmIndepentLovEntry(0,"",ref oDSTemplate,ref oDsLOV,ref oTools);
                frmLOVEntryDlg.StartPosition = FormStartPosition.CenterScreen;
                frmLOVEntryDlg.ShowDialog();
				// Takes the dialog's data only when its first table has rows, so a cancelled or
				// empty result keeps the current list.
				if(frmLOVEntryDlg.oDSIndLOV != null && frmLOVEntryDlg.oDSIndLOV.Tables[0].Rows.Count > 0)
				{
					oDsLOV = frmLOVEntryDlg.oDSIndLOV.Copy();
				}	
				frmLOVEntryDlg.Close();
				if(oDsLOV != null && oDsLOV.Tables[0].Rows.Count > 0)
				{
                    // Rebinds because oDsLOV now refers to a new copy, and the grid would
                    // otherwise keep showing the old table's view.
                    grdctrlLOV.DataSource = oDsLOV.Tables[0].DefaultView;					
				}
			}
			catch(Exception ex)
			{	
				// Nested try so a failing logger does not stop the message box below.
				try
				{
					oTools.ErrorLog(ex.ToString(),ex.Message,"",this.Name,"NumberGenerator");
				}
				catch
				{
				}
				MessageBox.Show(ex.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}

		private void btnProperties_Click(object sender, System.EventArgs e)
		{
			string sError = string.Empty;
			try
			{
				CSecurity oSecurity = new CSecurity(ref oTools);
				if(oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.NUMBER_GENERATOR,44,oTools.LoginName,CSecurity.SecurityAccess.SEC_ACCESS_14,ref sError) == false)
				{
					MessageBox.Show(WMsg.MsgManager.GetMessage("M_4696"),oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}

                // Thrown so the catch below shows the text and logs it.
                if (gvLOV.GetSelectedRows().Length == 0) throw (new Exception("Please select any LOV."));
                // Uses the first selected row handle; if that is not a data row, GetDataRow gives
                // null and nothing is opened.
                DataRow oRow = gvLOV.GetDataRow(gvLOV.GetSelectedRows()[0]);
                if (oRow != null)
                    if(oRow.Table.Columns.Contains("VALUE"))
			    {        
				    // Mode 1 with the row's VALUE text, which the entry dialog uses to identify
				    // the entry being edited.
				    frmIndepentLovEntry frmLOVEntryDlg = new frmIndepentLovEntry(1, gvLOV.GetDataRow(gvLOV.GetSelectedRows()[0])["VALUE"].ToString(), ref oDSTemplate, ref oDsLOV, ref oTools);
                    frmLOVEntryDlg.StartPosition = FormStartPosition.CenterScreen;
                    frmLOVEntryDlg.ShowDialog();
				    if(frmLOVEntryDlg.oDSIndLOV != null && frmLOVEntryDlg.oDSIndLOV.Tables[0].Rows.Count > 0)
				    {
					    oDsLOV = frmLOVEntryDlg.oDSIndLOV.Copy();
				    }	
				    frmLOVEntryDlg.Close();
				    if(oDsLOV != null && oDsLOV.Tables[0].Rows.Count > 0)
				    {
					   grdctrlLOV.DataSource = oDsLOV.Tables[0].DefaultView;					   
				    }			
                }
			}
			catch(Exception ex)
			{
				try
				{
					oTools.ErrorLog(ex.ToString(),ex.Message,"",this.Name,"NumberGenerator");
				}
				catch
				{}
				MessageBox.Show(ex.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}			
		}


		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Hiding keeps the instance and sLOV alive for the caller.
			this.Hide();
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			try
			{
				SelectValue();
			}
			catch(Exception ex)
			{				
				try
				{
					oTools.ErrorLog(ex.ToString(),ex.Message,"",this.Name,"NumberGenerator");
				}
				catch{}
				MessageBox.Show(ex.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}			
		}
		private void SelectValue()
		{
			if( gvLOV.GetSelectedRows().Length != 0)
			{
                int iRowId;
                // Row handles that are not data rows, such as the auto filter row this grid shows,
                // are negative and are skipped.
                int.TryParse(gvLOV.GetSelectedRows()[0].ToString(), out iRowId);                
                if (iRowId >= 0)
				    sLOV = gvLOV.GetDataRow(gvLOV.GetSelectedRows()[0])["VALUE"].ToString();
			}		
			// Hides the form only once a value is set; with a stale sLOV a click with no selection
			// still hides it.
			if(sLOV.Length > 0)
			{
				this.Hide();
			}
		}

		private void frmIndependentLov_Load(object sender, System.EventArgs e)
		{
			string sErrMsg = "";
			try
			{	
				// Needs at least one template row and the four columns checked below; any failure
				// jumps to the catch that disables the actions.
				if(oDSTemplate == null || oDSTemplate.Tables[0].Rows.Count == 0)
					throw (new Exception("Invalid template Dataset."));
				if(!oDSTemplate.Tables[0].Columns.Contains("TEMPLATE_ID"))
				{					 
					throw (new Exception("Dataset does not contain the field 'TMP_ID'."));
				}
				if(!oDSTemplate.Tables[0].Columns.Contains("BLOCK_ID"))
				{					 
					throw (new Exception("Dataset does not contain the field 'BLK_ID'."));
				}
				if(!oDSTemplate.Tables[0].Columns.Contains("DATA_TYPE"))
				{					 
					throw (new Exception("Dataset does not contain the field 'DATA_TYPE'."));
				}
				if(!oDSTemplate.Tables[0].Columns.Contains("LENGTH"))
				{					 
					throw (new Exception("Dataset does not contain the field 'BLK_LENGTH'."));
				}
				sDataType = oDSTemplate.Tables[0].Rows[0]["DATA_TYPE"].ToString().Trim();
				// TryParse leaves 0 on bad text, e.g. "" gives 0, so the grid stays empty instead
				// of calling the service.
				int.TryParse(oDSTemplate.Tables[0].Rows[0]["TEMPLATE_ID"].ToString(),out iTemplateID);
				int.TryParse(oDSTemplate.Tables[0].Rows[0]["BLOCK_ID"].ToString(),out iBlockId);

				if(iTemplateID > 0 && iBlockId > 0) FillLOV(iTemplateID,iBlockId,ref sErrMsg);									
				
				Shared.CWEIManager oWEIManager = null;
				object oMainObject = null; 
				oWEIManager = new Shared.CWEIManager(ref oTools);
				oMainObject = this;
				string sMessage = string.Empty;
                // Hands this form with its module and form names to CWEIManager; the returned
                // sMessage is not read.
                oWEIManager.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref oMainObject, ref sMessage);
			}			
			catch(Exception ex)
			{
				try
				{
					oTools.ErrorLog(ex.ToString(),ex.Message,"",this.Name,"NumberGenerator");
				}
				catch
				{
				}
				MessageBox.Show(ex.ToString(),oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk); 
				// After a failed load every action button is disabled, leaving only the two close
				// buttons usable.
				btnAdd.Enabled = false;
				btnProperties.Enabled = false;
				btnRemove.Enabled = false;
				btnSelect.Enabled = false;
				toolStripButton1.Enabled = false;
				toolStripButton2.Enabled = false;
				toolStripButton3.Enabled = false;
				toolStripButton4.Enabled = false;
			}
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			string sErrMsg = "";
			try
			{
				CSecurity oSecurity = new CSecurity(ref oTools);
				if(oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.NUMBER_GENERATOR,44,oTools.LoginName,CSecurity.SecurityAccess.SEC_ACCESS_14,ref sErrMsg) == false)
				{
					MessageBox.Show(WMsg.MsgManager.GetMessage("M_4696"),oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}

                if (gvLOV.GetSelectedRows().Length != 0)
					{
						DataRow orow = gvLOV.GetDataRow(gvLOV.GetSelectedRows()[0]);
						if(orow != null)
							if(orow.Table.Columns.Contains("VALUE")) DeleteLOV(gvLOV.GetDataRow(gvLOV.GetSelectedRows()[0])["VALUE"].ToString(),ref sErrMsg);					
					}
				}
			catch(Exception ex)
			{
				try
				{
					oTools.ErrorLog(ex.ToString(),ex.Message,"",this.Name,"NumberGenerator");
				}
				catch{}
				MessageBox.Show(ex.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}
		/// <summary>
		/// Two service calls: first fetch an empty request schema, then fill one INPUT_MAIN row and
		/// request the list into oDsLOV. Errors are logged and shown here, not passed to Load.
		/// </summary>
		private void FillLOV(int iTmpId,int iBlkId,ref string rsErr)
		{
			Nucleus_GateWay.cNumberGenerator oNGen = new Nucleus_GateWay.cNumberGenerator(ref oTools);
			DataSet oDsInput = null;
			DataRow oDr = null;
            Shared.NucleusEnumerators.ReturnCode_Nucleus retCode = Shared.NucleusEnumerators.ReturnCode_Nucleus.UNEXPECTED_ERROR;
			try
			{
                // Only UNEXPECTED_ERROR counts as failure; any other return code goes on.
                if (oNGen.GetSchemaGetLOVDetails(ref oDsInput, ref rsErr) == Shared.NucleusEnumerators.ReturnCode_Nucleus.UNEXPECTED_ERROR)	
				{					
                    throw (new Exception(rsErr));
				}
				oDr = oDsInput.Tables["INPUT_MAIN"].NewRow();
				oDr["PROCESS_ID"] = 1;				
                // IDs are copied from template row 0 rather than from the parameters.
                oDr["TEMPLATE_ID"] = oDSTemplate.Tables[0].Rows[0]["TEMPLATE_ID"];
                oDr["BLOCK_ID"] = oDSTemplate.Tables[0].Rows[0]["BLOCK_ID"];
				oDsInput.Tables["INPUT_MAIN"].Rows.Add(oDr); 		
						
				retCode = oNGen.GetLOVDetails(ref oDsInput,ref oDsLOV,ref rsErr);
                if (retCode == Shared.NucleusEnumerators.ReturnCode_Nucleus.UNEXPECTED_ERROR)
				{
					throw (new Exception(rsErr));												
				}
				// With no rows the grid's data source is left as it was.
				if(oDsLOV != null && oDsLOV.Tables[0].Rows.Count > 0)
				{
                    grdctrlLOV.DataSource = oDsLOV.Tables[0].DefaultView;					
				}			
             }
            catch (Exception ex)
			{
				try
				{
					oTools.ErrorLog(ex.ToString(),ex.Message,"FillLOV",this.Name,"NumberGenerator");
				}
				catch{}
				MessageBox.Show(ex.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}
	
		/// <summary>
		/// Asks for confirmation, deletes the value through the service, then drops it from the
		/// local list. Errors are logged and shown.
		/// </summary>
		private void DeleteLOV(string sValue, ref string rsErr)
		{
			DataRow oRow = null; 
			Nucleus_GateWay.cNumberGenerator oNGen = new Nucleus_GateWay.cNumberGenerator(ref oTools);
			DataSet oDs = null;
			DataRow oDr = null;
			Shared.NucleusEnumerators.ReturnCode_Nucleus retCode = Shared.NucleusEnumerators.ReturnCode_Nucleus.UNEXPECTED_ERROR;
			try
			{
				if(MessageBox.Show(WMsg.MsgManager.GetMessage("M_372"),oTools.ApplicationName,MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}
                
				// Rows.Find needs a primary key, so VALUE is made the key each time before the
				// lookup.
				oDsLOV.Tables[0].PrimaryKey = new DataColumn[] { oDsLOV.Tables[0].Columns["VALUE"] };
				// The key must match the column type: NUMERIC with "42" finds 42 as an int,
				// ALPHABET finds "42" as a string. Non-numeric text under NUMERIC throws and ends
				// in the catch.
				if(sDataType.ToUpper() == "NUMERIC")	
					oRow = oDsLOV.Tables[0].Rows.Find(Convert.ToInt32(sValue));
				else if(sDataType.ToUpper() == "ALPHABET")
					oRow = oDsLOV.Tables[0].Rows.Find(sValue);
                //LOV DELETE START
                if (oNGen.GetSchemaManageLOV((int)Shared.NucleusEnumerators.Operation.DELETE, ref oDs, ref rsErr) == Shared.NucleusEnumerators.ReturnCode_Nucleus.UNEXPECTED_ERROR)	
				{					
                    throw (new Exception(rsErr));
				}
				oDr = oDs.Tables["INPUT_MAIN"].NewRow();
				oDr["PROCESS_ID"] = 1;				
				// The service deletes by the list entry ID taken from the found local row, not by
				// VALUE.
				oDr["NGEN_LIST_ID"] = oRow["NGEN_LIST_ID"];				
				oDs.Tables["INPUT_MAIN"].Rows.Add(oDr); 
                retCode = oNGen.ManageLOV((int)Shared.NucleusEnumerators.Operation.DELETE, ref oDs, ref rsErr);
                if (retCode == Shared.NucleusEnumerators.ReturnCode_Nucleus.UNEXPECTED_ERROR)
				{
					throw (new Exception(rsErr));								
				}
				// The local row is removed only after the service call succeeds, so a failed
				// delete leaves the grid unchanged.
				oDsLOV.Tables[0].Rows.Remove(oRow);
				// Commits the pending change state of the whole DataSet so no deleted rows linger
				// in it.
				oDsLOV.AcceptChanges();
             }
			catch(Exception x)
			{	    
				try
				{
					oTools.ErrorLog(x.ToString(),x.Message,"DeleteLOV",this.Name,"NumberGenerator");
				}
				catch{}	
				MessageBox.Show(x.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// A double-click anywhere on the grid runs the same selection as the Select button.
		/// </summary>
		private void grdctrlLOV_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{				
			try
			{
				SelectValue();
			}
			catch(Exception ex)
			{				
				try
				{
					oTools.ErrorLog(ex.ToString(),ex.Message,"",this.Name,"NumberGenerator");
				}
				catch{}
				MessageBox.Show(ex.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}			
		}

		#region Auto Code		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Each toolbar action has two buttons wired to the same handler, and the grid's two
        /// columns are bound to DESCRIPTION and VALUE, the names the code reads.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIndependentLov));
			this.btnSelect = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.btnAdd = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.btnProperties = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.btnRemove = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btnClose = new System.Windows.Forms.ToolStripButton();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
			this.grdctrlLOV = new DevExpress.XtraGrid.GridControl();
			this.gvLOV = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gcDesciption = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdctrlLOV)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvLOV)).BeginInit();
			this.SuspendLayout();
			// 
			// btnSelect
			// 
			resources.ApplyResources(this.btnSelect, "btnSelect");
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// btnProperties
			// 
			resources.ApplyResources(this.btnProperties, "btnProperties");
			this.btnProperties.Name = "btnProperties";
			this.btnProperties.Click += new System.EventHandler(this.btnProperties_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// btnRemove
			// 
			resources.ApplyResources(this.btnRemove, "btnRemove");
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.Name = "btnClose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripSeparator2,
            this.toolStripButton2,
            this.toolStripSeparator6,
            this.toolStripButton3,
            this.toolStripSeparator7,
            this.toolStripButton4,
            this.toolStripSeparator8,
            this.toolStripButton5});
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Name = "toolStrip1";
			// 
			// toolStripButton1
			// 
			resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// toolStripButton2
			// 
			resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			// 
			// toolStripButton3
			// 
			resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
			this.toolStripButton3.Name = "toolStripButton3";
			this.toolStripButton3.Click += new System.EventHandler(this.btnProperties_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
			// 
			// toolStripButton4
			// 
			resources.ApplyResources(this.toolStripButton4, "toolStripButton4");
			this.toolStripButton4.Name = "toolStripButton4";
			this.toolStripButton4.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
			// 
			// toolStripButton5
			// 
			resources.ApplyResources(this.toolStripButton5, "toolStripButton5");
			this.toolStripButton5.Name = "toolStripButton5";
			this.toolStripButton5.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// grdctrlLOV
			// 
			resources.ApplyResources(this.grdctrlLOV, "grdctrlLOV");
			this.grdctrlLOV.MainView = this.gvLOV;
			this.grdctrlLOV.Name = "grdctrlLOV";
			this.grdctrlLOV.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvLOV});
			this.grdctrlLOV.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdctrlLOV_MouseDoubleClick);
			// 
			// gvLOV
			// 
			this.gvLOV.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcDesciption,
            this.gcValue});
			this.gvLOV.GridControl = this.grdctrlLOV;
			resources.ApplyResources(this.gvLOV, "gvLOV");
			this.gvLOV.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvLOV.GroupSummary"))), resources.GetString("gvLOV.GroupSummary1"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("gvLOV.GroupSummary2"))), resources.GetString("gvLOV.GroupSummary3"))});
			this.gvLOV.Name = "gvLOV";
			this.gvLOV.OptionsBehavior.AutoSelectAllInEditor = false;
			this.gvLOV.OptionsBehavior.Editable = false;
			this.gvLOV.OptionsMenu.EnableColumnMenu = false;
			this.gvLOV.OptionsMenu.EnableFooterMenu = false;
			this.gvLOV.OptionsMenu.EnableGroupPanelMenu = false;
			this.gvLOV.OptionsView.ShowAutoFilterRow = true;
			this.gvLOV.OptionsView.ShowGroupPanel = false;
			// 
			// gcDesciption
			// 
			resources.ApplyResources(this.gcDesciption, "gcDesciption");
			this.gcDesciption.FieldName = "DESCRIPTION";
			this.gcDesciption.Name = "gcDesciption";
			this.gcDesciption.OptionsColumn.AllowEdit = false;
			this.gcDesciption.OptionsColumn.AllowFocus = false;
			this.gcDesciption.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gcDesciption.OptionsColumn.AllowMove = false;
			this.gcDesciption.OptionsColumn.AllowShowHide = false;
			this.gcDesciption.OptionsColumn.AllowSize = false;
			this.gcDesciption.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.gcDesciption.OptionsColumn.FixedWidth = true;
			this.gcDesciption.OptionsColumn.ReadOnly = true;
			this.gcDesciption.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// gcValue
			// 
			resources.ApplyResources(this.gcValue, "gcValue");
			this.gcValue.FieldName = "VALUE";
			this.gcValue.Name = "gcValue";
			this.gcValue.OptionsColumn.AllowEdit = false;
			this.gcValue.OptionsColumn.AllowFocus = false;
			this.gcValue.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gcValue.OptionsColumn.AllowMove = false;
			this.gcValue.OptionsColumn.AllowShowHide = false;
			this.gcValue.OptionsColumn.AllowSize = false;
			this.gcValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.gcValue.OptionsColumn.FixedWidth = true;
			this.gcValue.OptionsColumn.ReadOnly = true;
			this.gcValue.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// frmIndependentLov
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grdctrlLOV);
			this.Controls.Add(this.toolStrip1);
			this.MaximizeBox = false;
			this.Name = "frmIndependentLov";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.frmIndependentLov_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdctrlLOV)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvLOV)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion		
    }
}
