/*
 * Dialog that adds or edits one value in a block's list of predefined values, held in the first
 * table of a DataSet that the caller passes in. The caller supplies the block id, the SLNO of the
 * row to edit (-1 for a new row) and the DataSet. On load, the existing value is copied into the
 * text box and the shared form customisation and localisation are applied. OK validates the text
 * and then updates or appends a row in the same DataSet, so the caller sees the change. The dialog
 * closes only when that save reports success.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Reflection;

namespace NumberGenerator
{
	public class frmPredefinedBlockLovValue : System.Windows.Forms.Form
	{
		private NumberGen.DBOperation dbOper;
		private System.Windows.Forms.GroupBox gbxDetails;
		private System.Windows.Forms.TextBox txtDes;
		private System.Windows.Forms.Label lblAcPointDes;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Button btnOk;
        private Button btncancel;
        Shared.Tools oTools = null;
        /// <summary>
        /// Written into BLOCK_ID of each row added by this dialog.
        /// </summary>
        public int iBlock_id = -1;
        /// <summary>
        /// SLNO of the row being edited; -1 selects add mode both on load and on save.
        /// </summary>
        public int iBlock_LovId = -1;
        public string sBlock_LovValue = string.Empty;
        /// <summary>
        /// Caller's DataSet; Tables[0] is read and written through the columns SLNO, BLOCK_ID,
        /// BLOCK_LOV_ID, LOV_VALUE and STATUS.
        /// </summary>
        public DataSet oDsLovs = new DataSet();
        private System.ComponentModel.IContainer components = null;
		public frmPredefinedBlockLovValue()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Fields are set before InitializeComponent; the stored DataSet reference is the caller's
        /// object, so rows changed here are visible to the caller after the dialog closes.
        /// </summary>
        public frmPredefinedBlockLovValue(ref Shared.Tools roTools, int iBlockId,int iBlockLovid, ref DataSet odsPredefinedLovs)
        {
            iBlock_id = iBlockId;
            iBlock_LovId = iBlockLovid;
            oDsLovs =odsPredefinedLovs;
            oTools = roTools;
            InitializeComponent();
        }
	
		private void btnOk_Click(object sender, System.EventArgs e)
		{
           
            string sErr = string.Empty;
            int iRetVal = -1;
            try
            {

                // InsertUpdateData returns 1 only after a row was written; validation failures and
                // caught errors return -1, leaving the dialog open so the user can correct the
                // text.
                iRetVal = InsertUpdateData(ref sErr);
                if (iRetVal == 1)
                    Close();
            }
            catch (System.Exception error)
            {
                if (error.Message.ToString() != "")
                {
                    MessageBox.Show(error.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Logging is wrapped in its own try so a failure while logging cannot escape
                    // the click handler.
                    try
                    {
                        oTools.ErrorLog(error.ToString(), error.Message, "btnOk_Click", this.Name, "Masters");

                    }
                    catch
                    {

                    }
                }
            }
        
		}

		private void btncancel_Click(object sender, System.EventArgs e)
		{
            Close();
		}

		private void frmPredefinedBlockLovValue_Load(object sender, System.EventArgs e)
		{
            DataRow[] oRow;

            try
            {

                if (iBlock_LovId !=-1)
                {
                    // Filters on the numeric key, e.g. "SLNO=5"; if no row matches, the text box
                    // stays empty.
                    oRow = oDsLovs.Tables[0].Select("SLNO=" + iBlock_LovId.ToString());
                    if (oRow.Length != 0)
                        txtDes.Text = oRow[0]["LOV_VALUE"].ToString();
                }
              

              

                #region CWE Initialisation
                object currentForm = null;
                Shared.CWEIManager oCWEManager = null;
                string sErr = string.Empty;
                oCWEManager = new Shared.CWEIManager(ref oTools);
                currentForm = this;
                // The result of Initialise is not acted on; the form loads whichever way it
                // returns.
                if (oCWEManager.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref currentForm, ref sErr) == 0)
                {
                }

                #endregion

                Localise();

            }
            catch (System.Exception error)
            {


                MessageBox.Show(error.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try
                {
                    oTools.ErrorLog(error.ToString(), error.Message, "frmPredefinedBlockLovValue_Load", this.Name, "Masters");

                }
                catch
                {

                }
            }
		}

        #region "Localise Code"
        private void Localise()
        {

            Shared.CGuiApi oGuiApi = new Shared.CGuiApi();
            System.Windows.Forms.Form oCustumisedForm = null;

            string sErrDescription = string.Empty;

            try
            {

                oCustumisedForm = this;

                // Any exception from customisation is swallowed, so localisation problems never
                // stop the form from loading.
                if (oGuiApi.CustomiseUI(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, ref oCustumisedForm, ref sErrDescription) == 0)
                {
                    return;
                }

            }
            catch
            {

            }


        }
        #endregion 

     

      

		private int InsertUpdateData(ref string sErr)
		{
            int iRetVal = -1;
            int iPrimaryId = -1;
            int iMaxId = 0;
            string[] sNames = new string[1];
            string[] sValues = new string[1];
            
         
			
			try
			{

                // Blank input: the text, after CompileSQL, must not be empty; message M_17675 is
                // shown and focus returns to the box.
                if (oTools.CompileSQL(txtDes.Text.Trim()) == "")
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_17675"), 1100343, false), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtDes.Focus();
                    goto ErrExit;
                }

                // Duplicate check compares the CompileSQL form of the text with LOV_VALUE,
                // ignoring rows whose STATUS is 'R'.
                DataRow[] oRow = oDsLovs.Tables[0].Select("LOV_VALUE='" + oTools.CompileSQL(txtDes.Text.Trim()) + "' AND STATUS<>'R'");
                if (oRow.Length != 0)
                {
                    // A match is allowed only when it is the row being edited. Editing SLNO 3 and
                    // saving its own text matches SLNO 3 and passes; matching SLNO 2 shows
                    // M_17673.
                    if (!(iBlock_LovId > 0 && iBlock_LovId == Convert.ToInt32(oRow[0]["SLNO"].ToString())))
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_17673"), 1100343, false), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtDes.Focus();
                        goto ErrExit;

                    }
                }

                 Cursor.Current = Cursors.WaitCursor;



                if (iBlock_LovId != -1) // Edit Mode
                {
                    oTools.Msg("Update Row");
                    oRow = oDsLovs.Tables[0].Select("SLNO=" + iBlock_LovId.ToString());
                    if (oRow.Length != 0)
                    {
                        oRow[0]["LOV_VALUE"] = txtDes.Text.Trim();
                        // A row still to be created keeps "C": it has no BLOCK_LOV_ID to update yet.
                        if (oRow[0]["STATUS"].ToString() != "C")
                            oRow[0]["STATUS"] = "U";
                        // AcceptChanges resets every RowState to Unchanged, so the pending action
                        // for each row is carried only in the STATUS column.
                        oDsLovs.AcceptChanges();
                    }

                    
                }
                else
                {
                    oTools.Msg("Adding a new Row");
                    // New SLNO is the count of rows not marked 'R' plus one, e.g. three live rows
                    // and one 'R' row give 4.
                    int iSnoValue = oDsLovs.Tables[0].Select("STATUS<>'R'").Length + 1;
                    DataRow newRow = oDsLovs.Tables[0].NewRow();
                    newRow["BLOCK_ID"] = iBlock_id;
                    newRow["SLNO"] = iSnoValue;
                    // iMaxId is still 0 here, so every new row carries BLOCK_LOV_ID 0 together
                    // with status "C".
                    newRow["BLOCK_LOV_ID"] = iMaxId;
                    newRow["LOV_VALUE"] = txtDes.Text.Trim();
                    newRow["STATUS"] = "C";
                    oDsLovs.Tables[0].Rows.Add(newRow);
                    oDsLovs.AcceptChanges();

                    }

                 iRetVal= 1;
			}
			catch (System.Exception error)
			{
			
				MessageBox.Show(error.Message,oTools.ApplicationName ,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(error.ToString(), error.Message, "InsertData", this.Name, "Masters");

                }
                catch
                {

                }
			

				iRetVal = -1;
			}
			// Reached by both validation jumps and normal completion, so the wait cursor is always
			// restored and the status message cleared before returning.
			ErrExit:
			
			Cursor .Current = Cursors .Default ;
			oTools.Msg ();


            return iRetVal;
		}

        /// <summary>
        /// Disposes designer components only on an explicit dispose, then lets the base Form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPredefinedBlockLovValue));
            this.gbxDetails = new System.Windows.Forms.GroupBox();
            this.txtDes = new System.Windows.Forms.TextBox();
            this.lblAcPointDes = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.gbxDetails.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxDetails
            // 
            this.gbxDetails.Controls.Add(this.txtDes);
            this.gbxDetails.Controls.Add(this.lblAcPointDes);
            resources.ApplyResources(this.gbxDetails, "gbxDetails");
            this.gbxDetails.Name = "gbxDetails";
            this.gbxDetails.TabStop = false;
            // 
            // txtDes
            // 
            resources.ApplyResources(this.txtDes, "txtDes");
            this.txtDes.Name = "txtDes";
            // 
            // lblAcPointDes
            // 
            resources.ApplyResources(this.lblAcPointDes, "lblAcPointDes");
            this.lblAcPointDes.Name = "lblAcPointDes";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnOk, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.btncancel, 4, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btncancel
            // 
            resources.ApplyResources(this.btncancel, "btncancel");
            this.btncancel.Name = "btncancel";
            this.btncancel.UseVisualStyleBackColor = true;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // frmPredefinedBlockLovValue
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.gbxDetails);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmPredefinedBlockLovValue";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmPredefinedBlockLovValue_Load);
            this.gbxDetails.ResumeLayout(false);
            this.gbxDetails.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }

}
