/*
 * Edits one number-generator block definition (code, description, block type, length, data type,
 * default value, SQL query, date format) and saves it with direct SQL against NGEN_BLOCK_MASTER,
 * plus a web API post for its pre-defined list values. The caller passes a DataSet in through
 * BlockDetails. The form works on a copy (oDsBlocks), fills the controls from the row matching
 * iBlock_id, and merges the copy back into the original when it closes, so the caller sees the
 * added or changed rows. The constructors fix the display style and operation, Load fills the
 * fields, and the block-type and data-type handlers rebuild the choices and length limits as the
 * user picks. Ok and Apply validate, then insert or update, and Apply turns an added block into an
 * update of that same block.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Shared;
using WMsg;

namespace NumberGenerator
{

    public partial class frmBlockDetails : System.Windows.Forms.Form
    {
        #region declaration

        /// <summary>
        /// Shared helper passed by reference into each constructor; every database call, error log,
        /// message caption and session token in this form goes through it, so it must be set before
        /// any handler runs.
        /// </summary>
        Tools oTools = null;
        WSecurity.Tools oSecurity  = null;
        /// <summary>
        /// Working copy of the caller's blocks. FillValues and Load replace it with
        /// oDsOrginal.Copy(), InsertData and UpdateData change it, and FormClosing merges it back
        /// into oDsOrginal.
        /// </summary>
        private DataSet oDsBlocks = new DataSet();
        /// <summary>
        /// Caller's block dataset. Set it before showing the form, because Load copies it, and read
        /// it after closing, because FormClosing merges the edits into this same object.
        /// </summary>
        public DataSet BlockDetails
        {
            get
            {
                return oDsOrginal;
            }
            set
            {
                oDsOrginal = value;
            }

        }
        private DataSet oDsOrginal = new DataSet();
        /// <summary>
        /// Pre-defined list values for the block, one row per value with a STATUS column. LoadLov
        /// fills it on demand, it is handed to frmPredefinedBlockConfigureValues, and InsertData
        /// and UpdateData turn its rows into the API request.
        /// </summary>
        private DataSet oDsPredefinedLovs = new DataSet();
        /// <summary>
        /// Display style given to the constructor; PrepareUI reads it once while the form is built.
        /// </summary>
        DisplyStyle HowtoDisplaytheWindow;
      
        /// <summary>
        /// Id of the block being edited. A value above zero makes Load fill the fields from the
        /// matching row; it is also the BLOCK_ID used in the UPDATE and in the where-used query.
        /// </summary>
        public int iBlock_id;
        /// <summary>
        /// Row in oDsBlocks for the block being edited; UpdateData does nothing while this is null.
        /// </summary>
        DataRow oDrBlockRow = null;
        /// <summary>
        /// Add, Update or View; chooses between InsertData and UpdateData in the button handlers.
        /// The first constructor never sets it, so there it keeps the enum's default value.
        /// </summary>
        NumberGen.DBOperation dbOper;
        /// <summary>
        /// True only when the form opened for Update; the block-type handler then clears rtbSql
        /// when a type other than WRENCH is chosen.
        /// </summary>
        bool bClear = false;
        /// <summary>
        /// Id returned by GetNextID during an Apply insert; btnApply_Click copies it into
        /// iBlock_id.
        /// </summary>
        int iABlkid = -1;
        /// <summary>
        /// btnApply_Click sets this to "Apply" and btnOk_Click clears it; InsertData keeps the new
        /// row for further edits only when it reads "Apply".
        /// </summary>
        string sOper = string.Empty;
        /// <summary>
        /// ReadOnly disables the inputs, ReadWrite leaves them as designed, and CompactDisplay also
        /// turns the form into a child control without border or buttons.
        /// </summary>
        public enum DisplyStyle { ReadOnly = 0, ReadWrite = 1, CompactDisplay = 2 }
        #endregion

        #region Constructors
        /// <summary>
        /// Opens the form with a display style only, so dbOper stays at its default. Any exception
        /// here is swallowed, and a partly built form can still be shown.
        /// </summary>
        public frmBlockDetails(DisplyStyle eDisplayStyle, ref Tools roTools)
        {
            try
            {
                InitializeComponent();
                HowtoDisplaytheWindow = eDisplayStyle;
                // PrepareUI runs before oTools is assigned; the read-only and compact paths touch
                // only controls, so they do not need it.
                PrepareUI(HowtoDisplaytheWindow);
                oTools = roTools;
                oSecurity = new WSecurity.Tools(ref oTools);

            }
            catch
            {
            }
        }
        public frmBlockDetails(DisplyStyle eDisplayStyle, bool bCheckNR, ref Tools roTools, NumberGen.DBOperation eDBop)
        {
            try
            {
                InitializeComponent();
                HowtoDisplaytheWindow = eDisplayStyle;
                PrepareUI(HowtoDisplaytheWindow);
                // With bCheckNR the check button is hidden and the query box is resized to 240 by
                // 101.
                if (bCheckNR == true)
                {
                    btnCheck.Visible = false;
                    rtbSql.Width = 240;
                    rtbSql.Height = 101;
                }
                oTools = roTools;
                oSecurity = new WSecurity.Tools(ref oTools);
                dbOper = eDBop;
                // In this mode the block type, date format and SQL panel start disabled, whatever
                // display style was given.
                cboBlockType.Enabled = false;
                cboDateFormat.Enabled = false;
                pnlSQL.Enabled = false;
            }
            catch
            {

            }
        }
        /// <summary>
        /// Opens the form for a given block and operation. The states set here come after
        /// PrepareUI, so they override the display style for Apply, the where-used button and the
        /// listed inputs.
        /// </summary>
        public frmBlockDetails(DisplyStyle eDisplayStyle, ref Tools roTools, int iBlockId, NumberGen.DBOperation eDBop)
        {
            try
            {
                InitializeComponent();
                HowtoDisplaytheWindow = eDisplayStyle;
                PrepareUI(HowtoDisplaytheWindow);
                oTools = roTools;
                oSecurity = new WSecurity.Tools(ref oTools);
                iBlock_id = iBlockId;
                dbOper = eDBop;

                // Update: the block already exists, so the where-used lookup is offered and Apply
                // is turned off.
                if (dbOper == NumberGen.DBOperation.Update)
                {
                    btnApply.Enabled = false;   
                    btnSelectGenelogy.Enabled = true;
                }
                else
                {
                    btnSelectGenelogy.Enabled=false;
                }
                // View: only the default value stays editable, and Ok then saves through
                // UpdateData.
                if (dbOper == NumberGen.DBOperation.View)
                {
                    btnApply.Enabled = false;
                    btnSelectGenelogy.Enabled = true;
                    txtBlockCode.Enabled = false;
                    txtBlockDesc.Enabled = false;
                    txtDefaultValue.Enabled = true;
                    cboBlockType.Enabled = false;
                    cboDataType.Enabled = false;
                    cboDateFormat.Enabled = false;
                    nudBlockLength.Enabled = false; ;
                    pnlSQL.Enabled = false;
                }


            }
            catch
            {

            }
        }
        #endregion
        #region Private methods

        /// <summary>
        /// Maps the display style to control states; ReadWrite changes nothing.
        /// </summary>
        private void PrepareUI(DisplyStyle eDisplayStyle)
        {
            try
            {
                switch (eDisplayStyle)
                {
                    //we show the details of the counter here
                    case DisplyStyle.ReadOnly:
                        {
                            MakeReadOnly();
                        }
                        break;
                    //this is for new form
                    case DisplyStyle.ReadWrite:
                        {
                        }
                        break;
                    // Compact display first re-hosts the form, then applies the read-only states.
                    case DisplyStyle.CompactDisplay:
                        {
                            MakeConpactDisplay();
                            MakeReadOnly();
                        }
                        break;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Makes the form a borderless control that is not top-level, so it can be added to another
        /// container's Controls, and hides the row holding the Ok, Cancel, Apply and where-used
        /// buttons.
        /// </summary>
        private void MakeConpactDisplay()
        {
            try
            {
                // the following code is for compact display in a 
                // panel so hide and show related controls
                this.FormBorderStyle = FormBorderStyle.None;
                this.TopLevel = false;
                tlpnlOperations.Visible = false;
                this.Padding = new Padding(0);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Disables the editable fields and the Ok, Apply and where-used buttons; cboDateFormat and
        /// the SQL panel are left as they are.
        /// </summary>
        private void MakeReadOnly()
        {
            try
            {
                //we show the details of the Block here


                txtBlockDesc.Enabled = false;
                txtBlockCode.Enabled = false;
                txtDefaultValue.Enabled = false;
                nudBlockLength.Enabled = false;
                cboBlockType.Enabled = false;
                cboDataType.Enabled = false;
              
                btnSelectGenelogy.Enabled = false;
               
                btnOk.Enabled = false;
                btnApply.Enabled = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resets the inputs after a successful Ok. Setting the combo indexes to -1 raises their
        /// change handlers, and each of them returns at once on a negative index.
        /// </summary>
        private void ClearData()
        {
            try
            {
                txtBlockCode.Text = "";
                txtBlockDesc.Text = "";
                txtDefaultValue.Text = "";
                rtbSql.Text = "";
                cboBlockType.SelectedIndex = -1;
                nudBlockLength.Value = 0;
                cboDataType.SelectedIndex = -1;
                cboDateFormat.SelectedIndex = -1;
                cboDateFormat.Visible = false;
                btnCheck.Enabled = false;
                nudBlockLength.Enabled = true;
                txtDefaultValue.Enabled = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Tests the text in rtbSql by running it through oTools.GetData with the same "*," prefix
        /// the other queries here use. Returns 1 only when GetData returns 1; otherwise it logs the
        /// error and returns -1.
        /// </summary>
        private int Check_Query()
        {
            int iRetVal = -1;
            int iChk = -1;
            string sErr = string.Empty;
            string[] sSql = new string[1];
            DataSet oDs = new DataSet();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                sSql[0] = "*," + rtbSql.Text.ToString().Trim();
                iChk = oTools.GetData(oTools.Native, sSql, ref oDs, ref sErr);
                if (iChk != 1)
                {
                    iRetVal = -1;
                    throw new Exception("Query validation failed. " + sErr);
                }
                iRetVal = 1;
            }
            catch (Exception e)
            {
                try
                {
                    oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "NumberGenerator");
                }
                catch
                {
                }

                iRetVal = -1;
                try
                {
                    oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "NumberGenerator");
                }
                catch
                {
                }

                Cursor.Current = Cursors.Default;
            }
            return iRetVal;
        }

        /// <summary>
        /// Checks the fields in order and stops at the first failure, showing its message and
        /// focusing that control. Returns 1 when every check passes and -1 otherwise, leaving sErr
        /// empty so callers show nothing more. Unexpected exceptions are logged and rethrown.
        /// </summary>
        private int Validate_data(ref string sErr)
        {
            int iRetVal = -1;
            sErr = string.Empty;
            
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Mono's NumericUpDown keeps a typed length in its text until it is validated.
                decimal dLength;
                // Example: typed text "150" with Maximum 100 stores 100; text that does not parse
                // leaves Value unchanged.
                if (decimal.TryParse(nudBlockLength.Text, out dLength))
                    nudBlockLength.Value = Math.Max(nudBlockLength.Minimum, Math.Min(nudBlockLength.Maximum, dLength));

                // Code and description must not be empty after passing through oTools.CompileSQL;
                // only the code result is trimmed before the test.
                if (oTools.CompileSQL(txtBlockCode.Text.ToString()).Trim() == "")
                {
                    MessageBox.Show(MsgManager.GetMessage("M_6645"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtBlockCode.Focus();
                    return iRetVal;
                }
                if (oTools.CompileSQL(txtBlockDesc.Text.ToString()) == "")
                {
                    MessageBox.Show(MsgManager.GetMessage("M_6646"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtBlockDesc.Focus();
                    return iRetVal;
                }
                if (cboBlockType.SelectedIndex == -1)
                {
                    MessageBox.Show(MsgManager.GetMessage("M_6708"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    cboBlockType.Focus();
                    return iRetVal;
                }
                // Date blocks need a date format and no length; every other type needs a length
                // above zero.
                if (cboBlockType.SelectedItem.ToString() != "Date")
                {
                    if (nudBlockLength.Value <= 0)
                    {
                        MessageBox.Show(MsgManager.GetMessage("M_412"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        nudBlockLength.Focus();
                        return iRetVal;
                    }
                }
                else
                {
                    if (cboBlockType.SelectedItem.ToString() == "Date")
                    {
                        if (cboDateFormat.SelectedIndex == -1)
                        {
                            MessageBox.Show(MsgManager.GetMessage("M_6710"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            cboDateFormat.Focus();
                            return iRetVal;
                        }
                    }
                }
                // Type-specific rules: Autogenerate rejects Alphabet, Manual needs a data type,
                // and WRENCH needs query text.
                switch (cboBlockType.SelectedItem.ToString())
                {
                    case "Autogenerate":
                        if (cboDataType.SelectedItem.ToString() == "Alphabet")
                        {
                            MessageBox.Show(MsgManager.GetMessage("M_5578"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            cboDataType.Focus();
                            return iRetVal;
                        }
                        break;
                    case "Manual":
                        if (cboDataType.SelectedIndex == -1)
                        {
                            MessageBox.Show(MsgManager.GetMessage("M_6709"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            cboDataType.Focus();
                            return iRetVal;
                        }
                        break;
                    case "WRENCH":
                        if (rtbSql.Text == "")
                        {
                            MessageBox.Show(MsgManager.GetMessage("M_2988"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            rtbSql.Focus();
                            return iRetVal;
                        }
                        break;
                }
                // A non-empty WRENCH query is also run through Check_Query, so saving such a block
                // needs a working database connection.
                if ((cboBlockType.SelectedItem.ToString() == "WRENCH") && (rtbSql.Text != ""))
                {
                    // check the query is properly written.
                    if (Check_Query() != 1)
                    {
                        MessageBox.Show(MsgManager.GetMessage("M_6643"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        rtbSql.Focus();
                        return iRetVal;
                    }
                }
                #region Default Value vs Length
                // Example: default "123456" with length 5 is rejected, since 6 > 5. When the data
                // type is Numeric, the trimmed value must also pass
                // CustomRegularExpressions.IsNumeric.
                if (txtDefaultValue.Text != "")
                {
                    
                    if (txtDefaultValue.Text.Length > nudBlockLength.Value)
                    {
                        
                        MessageBox.Show(MsgManager.GetMessage("M_1929"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtDefaultValue.Focus();
                        return iRetVal;
                    }
                    if (cboDataType.SelectedItem.ToString().ToUpper() == "NUMERIC")
                    {
                        if (!CustomRegularExpressions.IsNumeric(txtDefaultValue.Text.Trim()))
                        {
                            MessageBox.Show(MsgManager.GetMessage("M_2403"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txtDefaultValue.Focus();
                            return iRetVal;
                        }
                    }
                }
                #endregion
                iRetVal = 1;

            }
            catch (Exception e)
            {
                try
                {
                    oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "NumberGenerator");
                }
                catch
                {
                }
                // Rethrows with only the message; the full exception text survives only in the log
                // written just above.
                throw new Exception(e.Message);
            }
            Cursor.Current = Cursors.Default;
            return iRetVal;
        }

        /// <summary>
        /// Returns 1 and sets iMaxValue to the column's maximum plus one. Example: a maximum of 41
        /// gives 42, and an empty table gives 0 from ISNULL and so 1. When GetData returns -1 or
        /// throws, it copies the error into srErrMaxID, adds one to the caller's iMaxValue and
        /// returns the GetData status.
        /// </summary>
        private int GetMaxID(string sColumName, string sTableName, ref string srErrMaxID, ref int iMaxValue)
        {

            string[] sSql = new string[1];
            string[] msSql = new string[1];
            string sErr = string.Empty;
            int iRetVal = -1;
            int iChk = -1;
            DataSet oDs = null;

            try
            {

                sSql[0] = "*,SELECT ISNULL(MAX(" + sColumName + "),0) FROM " + sTableName;
                iChk = oTools.GetData(oTools.Native, sSql, ref oDs, ref sErr);
                if (iChk == -1)
                {
                    srErrMaxID = sErr;
                    iRetVal = iChk;
                    iMaxValue = iMaxValue + 1;
                    return iRetVal;
                }
                else
                {
                    // A DBNull result also yields 1.
                    if (oDs.Tables[0].Rows[0].ItemArray[0] == DBNull.Value)
                    {

                        iMaxValue = 1;
                    }
                    else
                    {
                        iMaxValue = int.Parse(oDs.Tables[0].Rows[0].ItemArray[0].ToString()) + 1;
                    }
                }

            }
            catch (Exception e)
            {
                try
                {
                    oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "NumberGenerator");
                }
                catch
                {
                }
                MessageBox.Show(e.Message);
                srErrMaxID = sErr;
                iRetVal = iChk;
                iMaxValue = iMaxValue + 1;
                return iRetVal;
            }
            iRetVal = 1;
            return iRetVal;
        }

        /// <summary>
        /// Validates, inserts a new NGEN_BLOCK_MASTER row, posts any pre-defined values for it,
        /// then appends the same data to oDsBlocks. Returns 1 on success and -1 when validation
        /// fails or the date or SQL step reports an error, each of which shows its own message.
        /// Other failures are logged and rethrown with the message only.
        /// </summary>
        private int InsertData(ref string rsErr)
        {
            int iRetVal = -1;
            int iChk = -1;
            int iNextBlockId = -1;
            string csErr = string.Empty;
            string csBranchCode = string.Empty;
            string[] sSql = new string[1];
            string[] rssSql = new string[1];
            string sInsertquery = string.Empty;
            rsErr = string.Empty;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (Validate_data(ref rsErr) == 1)
                {


                    // The value GetDate puts into csBranchCode is what the INSERT writes into
                    // LAST_EDITED_ON.
                    iChk = oTools.GetDate(ref csBranchCode, ref csErr);
                    if (iChk != 1)
                    {
                        MessageBox.Show(csErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        goto FuncEnd;
                    }
                    // The new BLOCK_ID comes from the NEXT_BLOCK_ID counter in COUNTERS_MASTER,
                    // and the row is written with that id.
                    iChk = oTools.GetNextID("NEXT_BLOCK_ID", "COUNTERS_MASTER", ref iNextBlockId, ref csErr);
                    if (iChk != 1)
                        throw new Exception(csErr);
                    if (iChk == 1)
                    {
                        try
                        {
                            // Text fields go through oTools.CompileSQL and are wrapped in N'...'
                            // literals; the combo texts and the length are written as they are.
                            sInsertquery = "INSERT INTO NGEN_BLOCK_MASTER (BLOCK_ID,BLOCK_CODE,BLOCK_DESC,BLOCK_TYPE,LENGTH,DATA_TYPE,DEFAULT_VALUE,QUERY,DATE_FORMAT,LAST_EDITED_BY,LAST_EDITED_ON) Values (" + iNextBlockId + ", N'" + oTools.CompileSQL(txtBlockCode.Text.ToString().Trim()) + "', N'" + oTools.CompileSQL(txtBlockDesc.Text.ToString().Trim()) + "', N'" + cboBlockType.SelectedItem.ToString() + "'," + nudBlockLength.Value + ", N'" + cboDataType.SelectedItem.ToString() + "', N'" + oTools.CompileSQL(txtDefaultValue.Text.ToString().Trim()) + "', N'" + oTools.CompileSQL(rtbSql.Text.ToString().Trim()) + "',";

                            // DATE_FORMAT is written only for Date blocks; other types get a SQL
                            // null.
                            if (cboBlockType.SelectedItem.ToString() == "Date")
                                sInsertquery = sInsertquery + " N'" + cboDateFormat.SelectedItem.ToString() + "'";
                            else
                               sInsertquery+="null";
                            sInsertquery = sInsertquery + ", N'" + oTools.CompileSQL(oTools.LoginName.ToString()) + "', N'" + csBranchCode + "')";


                            sSql[0] = sInsertquery;
                            iChk = oTools.ExecuteSQL(oTools.Native, sSql, ref rssSql, ref csErr);
                            if (iChk == -1)
                            {
                                MessageBox.Show(csErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                txtBlockCode.Focus();
                                goto FuncEnd;
                            }

                            // Pre-defined values are sent only when the configure dialog left a
                            // table with rows. The block row is already written by now, so an
                            // error from the post is rethrown after the insert has happened.
                            if ((oDsPredefinedLovs != null) && (oDsPredefinedLovs.Tables.Count > 0) && (oDsPredefinedLovs.Tables[0].Rows.Count > 0))
                            {
                                //BLOCK_PREDEFINED_LOV
                                Nucleus_GateWay.cWebAPI oApi = new Nucleus_GateWay.cWebAPI(ref oTools);
                                Nucleus_GateWay.Masters.BlockMaster oMaster = new Nucleus_GateWay.Masters.BlockMaster();
                                Nucleus_GateWay.Masters.BlockPredefinedLov oBlockLovMaster = new Nucleus_GateWay.Masters.BlockPredefinedLov();
                                Nucleus_GateWay.Masters.BlockMasterRequest oBlockMasterRequest = new Nucleus_GateWay.Masters.BlockMasterRequest();
                                Nucleus_GateWay.Utilities.ProcessResponse oResponse = new Nucleus_GateWay.Utilities.ProcessResponse();
                                string sResponseValue = string.Empty;
                                oBlockMasterRequest.Token = oTools.sToken;
                                oBlockMasterRequest.blockMaster = new System.Collections.Generic.List<Nucleus_GateWay.Masters.BlockMaster>();
                                oMaster.OPERATION_ID = 1;
                                oMaster.PROCESS_ID = 1;
                                oMaster.BLOCK_ID = iNextBlockId;
                                oMaster.blockPredefinedLov = new System.Collections.Generic.List<Nucleus_GateWay.Masters.BlockPredefinedLov>();

                                // Maps each value's STATUS to an OPERATION_ID: C becomes 0, and U
                                // becomes 1 with its BLOCK_LOV_ID. Rows marked R are left out of
                                // the request.
                                for (int i = 0; i < oDsPredefinedLovs.Tables[0].Rows.Count; i++)
                                {
                                    oBlockLovMaster = new Nucleus_GateWay.Masters.BlockPredefinedLov();
                                    int iOperation = -1;
                                    oBlockLovMaster.PROCESS_ID = 1;
                                    if (oDsPredefinedLovs.Tables[0].Rows[i]["STATUS"].ToString() == "C")
                                        iOperation = 0;
                                    if (oDsPredefinedLovs.Tables[0].Rows[i]["STATUS"].ToString() == "U")
                                    {
                                        iOperation = 1;
                                        oBlockLovMaster.BLOCK_LOV_ID = System.Convert.ToInt32(oDsPredefinedLovs.Tables[0].Rows[i]["BLOCK_LOV_ID"].ToString());
                                    }

                                    if (oDsPredefinedLovs.Tables[0].Rows[i]["STATUS"].ToString() == "R")
                                    {
                                        continue;
                                    }
                                    oBlockLovMaster.OPERATION_ID = iOperation;
                                    oBlockLovMaster.LOV_VALUE = oDsPredefinedLovs.Tables[0].Rows[i]["LOV_VALUE"].ToString();                                    
                                    oMaster.blockPredefinedLov.Add(oBlockLovMaster);
                                }
                                // Nothing is posted when every row was left out.
                                if (oMaster.blockPredefinedLov.Count > 0)
                                {
                                    oBlockMasterRequest.blockMaster.Add(oMaster);

                                    oResponse = oApi.Post<Nucleus_GateWay.Masters.BlockMasterRequest, Nucleus_GateWay.Utilities.ProcessResponse>("Master/ManagePredefinedLov", oBlockMasterRequest);
                                    // An empty token in the response triggers oTools.Relogin and,
                                    // if that returns 1, a single repost with the new token. The
                                    // Relogin result also lands in iRetVal, which is set to 1
                                    // further down on success.
                                    if (oResponse != null && oResponse.Token.ToString().Length == 0)
                                    {
                                        string sRetVal = string.Empty;
                                        iRetVal = oTools.Relogin(ref sRetVal);
                                        if (iRetVal == 1)
                                        {
                                            oBlockMasterRequest.Token = oTools.sToken;
                                            oResponse = oApi.Post<Nucleus_GateWay.Masters.BlockMasterRequest, Nucleus_GateWay.Utilities.ProcessResponse>("Master/ManagePredefinedLov", oBlockMasterRequest);
                                        }
                                    }
                                    // Only the first ProcessDetails entry is checked; a non-blank
                                    // ErrorMsg there is thrown and reaches the caller through the
                                    // catch below.
                                    if (oResponse != null && oResponse.ProcessDetails!=null && oResponse.ProcessDetails.Count>0)
                                    {
                                        string sStat = oResponse.ProcessDetails[0].ProcessStatus.ToString();
                                        if (oResponse.ProcessDetails[0].ErrorDetails != null && oResponse.ProcessDetails[0].ErrorDetails.Count > 0 && !string.IsNullOrWhiteSpace(oResponse.ProcessDetails[0].ErrorDetails[0].ErrorMsg))
                                        {
                                            throw new Exception(oResponse.ProcessDetails[0].ErrorDetails[0].ErrorMsg);                                     
                                        }
                                    }

                                }

                            }
                        }
                        catch (Exception e)
                        {
                            try
                            {
                                oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "NumberGenerator");
                            }
                            catch
                            {
                            }
                            throw new Exception(e.Message);
                        }
                    }
                    // The first block added to a dataset without tables creates a table named
                    // Block with the ten columns that FillValues and UpdateData read.
                    if (oDsBlocks.Tables.Count <= 0)
                    {
                        DataTable dtCounter = new DataTable();
                        dtCounter.Columns.Add("blkSelect", typeof(System.Int32));
                        dtCounter.Columns.Add("BLOCK_ID", typeof(System.Int32));
                        dtCounter.Columns.Add("BLOCK_CODE", typeof(System.String));
                        dtCounter.Columns.Add("BLOCK_DESC", typeof(System.String));
                        dtCounter.Columns.Add("BLOCK_TYPE", typeof(System.String));
                        dtCounter.Columns.Add("LENGTH", typeof(System.Int32));
                        dtCounter.Columns.Add("DATA_TYPE", typeof(System.String));
                        dtCounter.Columns.Add("DEFAULT_VALUE", typeof(System.String));
                        dtCounter.Columns.Add("QUERY", typeof(System.String));
                        dtCounter.Columns.Add("DATE_FORMAT", typeof(System.String));

                        dtCounter.AcceptChanges();
                        dtCounter.TableName = "Block";
                        oDsBlocks.Tables.Add(dtCounter);
                    }
                    DataRow dr;

                    dr = null;
                    // New rows get blkSelect 0, while UpdateData sets 1 on the row it edits.
                    dr = oDsBlocks.Tables[0].NewRow();
                    dr["blkSelect"] = 0;
                    dr["BLOCK_ID"] = iNextBlockId;
                    dr["BLOCK_CODE"] = txtBlockCode.Text.Trim();
                    dr["BLOCK_DESC"] = txtBlockDesc.Text.Trim();
                    dr["BLOCK_TYPE"] = cboBlockType.SelectedItem.ToString();
                    dr["LENGTH"] = nudBlockLength.Value;
                    dr["DATA_TYPE"] = cboDataType.SelectedItem.ToString();
                    dr["DEFAULT_VALUE"] = txtDefaultValue.Text.Trim();
                    dr["QUERY"] =  rtbSql.Text != "" ?  rtbSql.Text.Trim() : null;
                    if (cboBlockType.SelectedItem.ToString() == "Date")
                        dr["DATE_FORMAT"] = cboDateFormat.SelectedItem.ToString();
                    else
                        dr["DATE_FORMAT"] = null;
                   
                    oDsBlocks.Tables[0].Rows.Add(dr);
                    // AcceptChanges marks the new row Unchanged in the working copy.
                    oDsBlocks.Tables[0].AcceptChanges();
                    oDsBlocks.AcceptChanges();

                    iRetVal = 1;

                    // After Apply the form keeps editing the block just saved, so its id and row
                    // are kept for the next UpdateData, which needs oDrBlockRow.
                    if (sOper == "Apply")
                    {
                        iABlkid = iNextBlockId;
                        oDrBlockRow = oDsBlocks.Tables[0].Rows.Find(iABlkid);
                    }
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_119"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception e)
            {
                try
                {
                    oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "NumberGenerator");
                }
                catch
                {
                }
                throw new Exception(e.Message);
            }
        FuncEnd:
            Cursor.Current = Cursors.Default;
            return iRetVal;
        }

        /// <summary>
        /// Validates, updates the block's NGEN_BLOCK_MASTER row by iBlock_id, posts changes to its
        /// pre-defined values, then copies the fields into oDrBlockRow. Returns 1 on success, and
        /// -1 when validation fails, no block or row is set, or the date or SQL step fails. Other
        /// errors are logged and rethrown.
        /// </summary>
        private int UpdateData(ref string rsErr)
        {
            int iRetVal = -1;
            int iChk = -1;
            string csErr = string.Empty;
            string csBranchCode = string.Empty;
            string[] sSql = new string[1];
            string[] rssSql = new string[1];
            string sUpdatequery = string.Empty;
            rsErr = string.Empty;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (Validate_data(ref rsErr) == 1)
                {
                    // Needs a saved block: iBlock_id above zero and an oDrBlockRow set by
                    // FillValues or by an Apply insert.
                    if ((iBlock_id <= 0) || (oDrBlockRow == null))
                        return iRetVal;
                    iChk = oTools.GetDate(ref csBranchCode, ref csErr);
                    if (iChk != 1)
                    {
                        MessageBox.Show(csErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        goto FuncEnd;
                    }
                    try
                    {
                        // Builds the literals the same way as the INSERT, and the value from
                        // GetDate goes into LAST_EDITED_ON.
                        sUpdatequery = "UPDATE NGEN_BLOCK_MASTER SET BLOCK_CODE = N'" + oTools.CompileSQL(txtBlockCode.Text.ToString().Trim()) + "',BLOCK_DESC= N'" + oTools.CompileSQL(txtBlockDesc.Text.ToString().Trim()) + "',BLOCK_TYPE= N'" + cboBlockType.SelectedItem.ToString() + "',LENGTH=" + nudBlockLength.Value + ",DATA_TYPE= N'" + cboDataType.SelectedItem.ToString() + "',DEFAULT_VALUE= N'" + oTools.CompileSQL(txtDefaultValue.Text.ToString().Trim()) + "',QUERY= N'" + oTools.CompileSQL(rtbSql.Text.ToString().Trim()) + "',LAST_EDITED_BY= N'" + oTools.CompileSQL(oTools.LoginName.ToString()) + "',LAST_EDITED_ON= N'" + csBranchCode + "',";
                        if (cboBlockType.SelectedItem.ToString() == "Date")
                            sUpdatequery = sUpdatequery + "DATE_FORMAT= N'" + cboDateFormat.SelectedItem.ToString() + "'";
                        else
                            sUpdatequery += "DATE_FORMAT=null";

                        sUpdatequery = sUpdatequery + " WHERE BLOCK_ID =" + iBlock_id + "";

                        sSql[0] = sUpdatequery;
                        iChk = oTools.ExecuteSQL(oTools.Native, sSql, ref rssSql, ref csErr);

                        if (iChk == -1)
                        {
                            MessageBox.Show(csErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txtBlockDesc.Focus();
                            goto FuncEnd;
                        }

                        // The request object is prepared on every update that reaches this point;
                        // it is sent only when values were collected below.
                        Nucleus_GateWay.cWebAPI oApi = new Nucleus_GateWay.cWebAPI(ref oTools);
                        Nucleus_GateWay.Masters.BlockMaster oMaster = new Nucleus_GateWay.Masters.BlockMaster();
                        Nucleus_GateWay.Masters.BlockPredefinedLov oBlockLovMaster = new Nucleus_GateWay.Masters.BlockPredefinedLov();
                        Nucleus_GateWay.Masters.BlockMasterRequest oBlockMasterRequest = new Nucleus_GateWay.Masters.BlockMasterRequest();
                        Nucleus_GateWay.Utilities.ProcessResponse oResponse = new Nucleus_GateWay.Utilities.ProcessResponse();
                        string sResponseValue = string.Empty;
                        oBlockMasterRequest.Token = oTools.sToken;
                        oBlockMasterRequest.blockMaster = new System.Collections.Generic.List<Nucleus_GateWay.Masters.BlockMaster>();
                        oMaster.OPERATION_ID = 1;
                        oMaster.PROCESS_ID = 1;
                        oMaster.BLOCK_ID = iBlock_id;
                        oMaster.blockPredefinedLov = new System.Collections.Generic.List<Nucleus_GateWay.Masters.BlockPredefinedLov>();

                        // Rows still marked O, as LoadLov loads them, are skipped. C becomes 0, U
                        // becomes 1 and R becomes 2, the last two carrying their BLOCK_LOV_ID.
                        if ((oDsPredefinedLovs != null) && (oDsPredefinedLovs.Tables.Count > 0) && (oDsPredefinedLovs.Tables[0].Rows.Count > 0))
                        {
                            for (int i = 0; i < oDsPredefinedLovs.Tables[0].Rows.Count; i++)
                            {
                                if (oDsPredefinedLovs.Tables[0].Rows[i]["STATUS"].ToString() == "O")
                                    continue;
                                oBlockLovMaster = new Nucleus_GateWay.Masters.BlockPredefinedLov();
                                int iOperation = -1;
                                oBlockLovMaster.PROCESS_ID = 1;
                                if (oDsPredefinedLovs.Tables[0].Rows[i]["STATUS"].ToString() == "C")
                                    iOperation = 0;
                                if (oDsPredefinedLovs.Tables[0].Rows[i]["STATUS"].ToString() == "U")
                                {
                                    iOperation = 1;
                                    oBlockLovMaster.BLOCK_LOV_ID = System.Convert.ToInt32(oDsPredefinedLovs.Tables[0].Rows[i]["BLOCK_LOV_ID"].ToString());
                                }
                                if (oDsPredefinedLovs.Tables[0].Rows[i]["STATUS"].ToString() == "R")
                                {
                                    iOperation = 2;
                                    oBlockLovMaster.BLOCK_LOV_ID = System.Convert.ToInt32(oDsPredefinedLovs.Tables[0].Rows[i]["BLOCK_LOV_ID"].ToString());
                                }
                                oBlockLovMaster.OPERATION_ID = iOperation;
                                oBlockLovMaster.LOV_VALUE = oDsPredefinedLovs.Tables[0].Rows[i]["LOV_VALUE"].ToString();
                                oMaster.blockPredefinedLov.Add(oBlockLovMaster);
                            }
                        }

                        // Posted only if at least one value was collected; the relogin and error
                        // handling match InsertData.
                        if (oMaster.blockPredefinedLov.Count > 0)
                        {
                            oBlockMasterRequest.blockMaster.Add(oMaster);

                            oResponse = oApi.Post<Nucleus_GateWay.Masters.BlockMasterRequest, Nucleus_GateWay.Utilities.ProcessResponse>("Master/ManagePredefinedLov", oBlockMasterRequest);
                            if (oResponse != null && oResponse.Token.ToString().Length == 0)
                            {
                                string sRetVal = string.Empty;
                                iRetVal = oTools.Relogin(ref sRetVal);
                                if (iRetVal == 1)
                                {
                                    oBlockMasterRequest.Token = oTools.sToken;
                                    oResponse = oApi.Post<Nucleus_GateWay.Masters.BlockMasterRequest, Nucleus_GateWay.Utilities.ProcessResponse>("Master/ManagePredefinedLov", oBlockMasterRequest);
                                }
                            }
                            if (oResponse != null && oResponse.ProcessDetails != null && oResponse.ProcessDetails.Count > 0)
                            {
                                string sStat = oResponse.ProcessDetails[0].ProcessStatus.ToString();
                                if (oResponse.ProcessDetails[0].ErrorDetails != null && oResponse.ProcessDetails[0].ErrorDetails.Count > 0 && !string.IsNullOrWhiteSpace(oResponse.ProcessDetails[0].ErrorDetails[0].ErrorMsg))
                                {
                                    throw new Exception(oResponse.ProcessDetails[0].ErrorDetails[0].ErrorMsg);
                                }
                            }

                        }
                    }
                    catch (Exception e)
                    {
                        try
                        {
                            oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "NumberGenerator");
                        }
                        catch
                        {
                        }
                        throw new Exception(e.Message);
                    }
                    // The cached row changes only after the database update and the post both
                    // succeed, so the caller's copy never shows values that failed to save.
                    oDrBlockRow["blkSelect"] = 1;
                    oDrBlockRow["BLOCK_CODE"] = txtBlockCode.Text.Trim();
                    oDrBlockRow["BLOCK_DESC"] = txtBlockDesc.Text.Trim();
                    oDrBlockRow["BLOCK_TYPE"] = cboBlockType.SelectedItem.ToString();
                    oDrBlockRow["LENGTH"] = nudBlockLength.Value;
                    oDrBlockRow["DATA_TYPE"] = cboDataType.SelectedItem.ToString();
                    oDrBlockRow["DEFAULT_VALUE"] = txtDefaultValue.Text.Trim();
                    oDrBlockRow["QUERY"] = rtbSql.Text != "" ? rtbSql.Text.Trim() : null;
                    if (cboBlockType.SelectedItem.ToString() == "Date")
                        oDrBlockRow["DATE_FORMAT"] = cboDateFormat.SelectedItem.ToString();
                    else
                        oDrBlockRow["DATE_FORMAT"] = null;

                    oDrBlockRow.AcceptChanges();
                    oDsBlocks.Tables[0].AcceptChanges();
                    oDsBlocks.AcceptChanges();

                    iRetVal = 1;
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_4372"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception e)
            {
                try
                {
                    oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "NumberGenerator");
                }
                catch
                {
                }
                throw new Exception(e.Message);
            }
        FuncEnd:
            Cursor.Current = Cursors.Default;
            return iRetVal;
        }
        #endregion
        #region public methods
        /// <summary>
        /// Loads oDsBlocks from oDsOrginal and fills the controls from the row whose key is
        /// iBlock_id. Rows.Find needs a primary key on that table, which Copy takes over from
        /// oDsOrginal. Errors, including a missing row, are logged and shown, not thrown.
        /// </summary>
        public void FillValues()
        {
            try
            {
                oDsBlocks = oDsOrginal.Copy();

                Cursor.Current = Cursors.WaitCursor;
                oDrBlockRow = oDsBlocks.Tables[0].Rows.Find(iBlock_id);

                txtBlockCode.Text = oDrBlockRow["BLOCK_CODE"].ToString();
                txtBlockDesc.Text = oDrBlockRow["BLOCK_DESC"].ToString();
                txtDefaultValue.Text = oDrBlockRow["DEFAULT_VALUE"].ToString();
                rtbSql.Text = oDrBlockRow["QUERY"].ToString();
                // Setting the block type raises cboBlockType_SelectedIndexChanged, which rebuilds
                // the data-type items through Refresh_DataType and picks a default index; the
                // stored data type must therefore be selected after this line.
                cboBlockType.SelectedItem = oDrBlockRow["BLOCK_TYPE"].ToString();
                cboDataType.SelectedItem = oDrBlockRow["DATA_TYPE"].ToString();
               
                cboDateFormat.Visible = false;
                // The date format is shown only when the stored block type is Date.
                if (oDrBlockRow["BLOCK_TYPE"].ToString() == "Date")
                {
                    cboDateFormat.SelectedItem = oDrBlockRow["DATE_FORMAT"].ToString();
                    cboDataType.Width = 114;
                    cboDateFormat.Visible = true;
                }
                // Length is set last, after the handlers have fixed Maximum. NumericUpDown throws
                // when Value exceeds Maximum and Numeric allows only 9, so a stored length of 12
                // shows as 9.
                if (oDrBlockRow["DATA_TYPE"].ToString().ToUpper() == "NUMERIC")
                {
                    if (Convert.ToInt32(oDrBlockRow["LENGTH"].ToString()) > 9)
                        nudBlockLength.Value = 9;
                    else  
                    nudBlockLength.Value = Convert.ToInt32(oDrBlockRow["LENGTH"].ToString());
                }
                else
                {
                    nudBlockLength.Value = Convert.ToInt32(oDrBlockRow["LENGTH"].ToString());
                }

            }
            catch (Exception e)
            {
                try
                {
                    oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "NumberGenerator");
                }
                catch
                {
                }
                MessageBox.Show(e.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region event handlers

        //the following are the functions that handles the event fired by various conrols 

        private void frmBlockDetails_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Order matters: disable the SQL panel, set bClear, then fill. Filling sets the
                // block type, whose handler re-enables the panel for WRENCH and, when bClear is
                // true, clears rtbSql for every other type.
                pnlSQL.Enabled = false;
                if (dbOper == NumberGen.DBOperation.Update)
                    bClear = true;
                else
                    bClear = false; ;
                // With no block id the form starts empty on a fresh copy of the caller's data.
                if (iBlock_id > 0)
                {
                    FillValues();

                    txtBlockDesc.Focus();
                }
                else
                {
                    oDsBlocks = oDsOrginal.Copy();

                    txtBlockCode.Focus();
                }

                if (cboBlockType.SelectedIndex >= 0)
                {
                    // A Date block opened in View mode cannot be saved: default value, Apply and
                    // Ok are disabled.
                    if ((dbOper == NumberGen.DBOperation.View) && (cboBlockType.SelectedItem.ToString() == "Date"))
                    {
                        txtDefaultValue.Enabled = false;
                        btnApply.Enabled = false;
                        btnOk.Enabled = false;
                    }
                }

                CWEIManager oCWEIManager = null;
                object oParent = null;

                oCWEIManager = new CWEIManager(ref oTools);
                oParent = this;
                string sMsg = string.Empty;

                // CWEIManager is initialised with the executing module's name and this form; the
                // code does not act on its return value.
                if (oCWEIManager.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name,
                    this.Name, ref oParent, ref sMsg) != 1)
                {
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds the data-type list and applies the rules for the chosen block type: which data
        /// types fit, the length limit, and whether the SQL panel, date format and default value
        /// are usable. The index -1 set by ClearData exits at once.
        /// </summary>
        private void cboBlockType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (cboBlockType.SelectedIndex < 0)
                    return;
                // Refresh_DataType clears cboDataType's items, which also clears its selection, so
                // each branch below picks a data type again by index.
                Refresh_DataType();
                // In View mode only Autogenerate adjusts the controls; other types keep the states
                // set by the constructor and Load.
                if (dbOper == NumberGen.DBOperation.View)
                {
                    if (cboBlockType.SelectedItem.ToString() == "Autogenerate")
                    {
                        // Index 1 in the Autogenerate list is "Pre-defined".
                        cboDataType.SelectedIndex = 1;
                        cboDateFormat.Visible = false;
                        txtDefaultValue.Enabled = false;
                        nudBlockLength.Enabled = true;
                        nudBlockLength.Maximum = 9;
                        // Called directly after Maximum is set to 9, so the data-type rules are
                        // the last ones applied; for Pre-defined that leaves Maximum at 5.
                        cboDataType_SelectedIndexChanged(sender, e);
                    }
                    return;
                }
                pnlSQL.Enabled = false;
                cboDateFormat.Visible = false;
                cboDataType.Enabled = true;
                // A chosen non-numeric data type raises the length limit to 100 before the
                // type-specific branches run.
                if (cboDataType.SelectedIndex >= 0 && cboDataType.SelectedItem.ToString().ToUpper() != "NUMERIC")
                    nudBlockLength.Maximum = 100;
                if (cboBlockType.SelectedItem.ToString() == "WRENCH")
                {
                    pnlSQL.Enabled = true;
                    btnCheck.Enabled = true;
                    nudBlockLength.Enabled = true;

                    // For WRENCH, LOV and Manual the list is Alphabet, Numeric, so index 1 selects
                    // Numeric.
                    cboDataType.SelectedIndex = 1;
                    lnkConfigureTheValues.Visible = false;

                }
                else if (cboBlockType.SelectedItem.ToString() == "Date")
                {
                    cboDataType.Width = 114;

                    cboDateFormat.Visible = true;
                    cboDateFormat.Enabled = true;
                    // Date forces index 0, Alphabet, and disables the data type, length and
                    // default value.
                    cboDataType.SelectedIndex = 0;
                    cboDataType.Enabled = false;
                    nudBlockLength.Enabled = false;
                    txtDefaultValue.Enabled = false;
                    lnkConfigureTheValues.Visible = false;
                }
                else if (cboBlockType.SelectedItem.ToString() == "Autogenerate")
                {

                    cboDataType.SelectedIndex = 1;
                    txtDefaultValue.Enabled = false;
                    nudBlockLength.Enabled = true;
                    nudBlockLength.Maximum = 9;
                    cboDataType_SelectedIndexChanged(sender, e);
                }
                else if ((cboBlockType.SelectedItem.ToString() == "LOV") || (cboBlockType.SelectedItem.ToString() == "Manual"))
                {
                    cboDataType.SelectedIndex = 1;
                    cboDataType.Enabled = true;
                    txtDefaultValue.Enabled = true;
                    txtDefaultValue.Visible = true;
                    lblDefaultValue.Text = "Default Value:";
                    nudBlockLength.Enabled = true;
                    lnkConfigureTheValues.Visible = false;

                }

                // Leaving WRENCH while editing an existing block clears the stored query text.
                if (cboBlockType.SelectedItem.ToString() != "WRENCH")
                {
                    if (bClear)
                        rtbSql.Text = "";
                }
            }
            catch (Exception e1)
            {
                try
                {
                    oTools.ErrorLog(e1.ToString(), e1.Message, "", this.Name, "NumberGenerator");
                }
                catch
                {
                }
                MessageBox.Show(e1.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
                               

        /// <summary>
        /// Shows in frmWhereUsed the templates whose details use this block: distinct code and
        /// description from NGEN_TEMPLATE_DETAILS joined to NGEN_TEMPLATE_MASTER. Shows M_4111 when
        /// there are none. A failed query or a result with no table is reported through the catch.
        /// </summary>
        private void btnSelectGenelogy_Click(object sender, System.EventArgs e)
        {
            string[] sSql = new string[1];
            string sErr = string.Empty;
            int iChk = -1;
            DataSet oDs = new DataSet();
            try
            {
                sSql[0] = "*,SELECT DISTINCT NGEN_TEMPLATE_MASTER.TEMPLATE_CODE TEMPLATE_CODE, NGEN_TEMPLATE_MASTER.TEMPLATE_DESC TEMPLATE_DESC FROM NGEN_TEMPLATE_DETAILS INNER JOIN NGEN_TEMPLATE_MASTER ON NGEN_TEMPLATE_DETAILS.TEMPLATE_ID = NGEN_TEMPLATE_MASTER.TEMPLATE_ID WHERE NGEN_TEMPLATE_DETAILS.BLOCK_ID = " + iBlock_id + "";
                iChk = oTools.GetData(oTools.Native, sSql, ref oDs, ref sErr);
                if (iChk < 0)
                    throw new Exception(sErr);
                if (oDs == null || oDs.Tables.Count.Equals(0))
                {
                    sErr = MsgManager.GetMessage("M_4083");
                    throw new Exception(sErr);
                }

                if (oDs.Tables[0].Rows.Count > 0)
                {
                    frmWhereUsed oFrmWhereUsed = new frmWhereUsed(ref oTools, oDs);
                    oFrmWhereUsed.StartPosition = FormStartPosition.CenterScreen;
                    oFrmWhereUsed.ShowDialog();
                }
                else
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_4111"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception e1)
            {
                try
                {
                    oTools.ErrorLog(e1.ToString(), e1.Message, "", this.Name, "NumberGenerator");
                }
                catch
                {
                }
                MessageBox.Show(e1.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }           
        }

        /// <summary>
        /// Sets the length range and whether the date format and configure link are visible for the
        /// chosen data type. Maximum is reset to 100 first, then narrowed: Numeric to 9,
        /// Pre-defined to a fixed 5, Alphabet stays at 100.
        /// </summary>
        private void cboDataType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                
                if (cboDataType.SelectedIndex < 0)
                    return;
                // Picking a data type before a block type undoes the pick; resetting the index
                // raises this handler again, which returns on -1.
                if (cboBlockType.SelectedItem == null)
                { cboDataType.SelectedIndex = -1;
                MessageBox.Show("Please select block type first", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                
                nudBlockLength.Maximum = 100;
                nudBlockLength.Enabled = true;
                if (cboDataType.SelectedItem.ToString().ToUpper() == "NUMERIC")
                {
                    nudBlockLength.Maximum = 9;
                    cboDateFormat.Visible = false;
                    lnkConfigureTheValues.Visible = false;
                    
                }

                else if (cboDataType.SelectedItem.ToString().ToUpper() == "PRE-DEFINED")
                {
                    // Value 5 is set while Maximum is still 100, then Maximum is lowered to 5 and
                    // the length is locked.
                    nudBlockLength.Value=5;
                    nudBlockLength.Maximum = 5;
                    nudBlockLength.Enabled = false;
                    cboDateFormat.Visible = false;
                    // The configure link appears only for Autogenerate, the only block type whose
                    // list offers Pre-defined.
                    if (cboBlockType.SelectedItem.ToString() == "Autogenerate")
                    {
                        lnkConfigureTheValues.Visible = true;
                        lnkConfigureTheValues.Enabled = true;
                    }
                    else
                    {
                        lnkConfigureTheValues.Visible = false;

                    }
                    
                }
                else if (cboDataType.SelectedItem.ToString().ToUpper() == "ALPHABET")
                {
                    if (cboBlockType.SelectedItem.ToString().ToUpper() == "DATE")
                        cboDateFormat.Visible = true;
                    else
                        cboDateFormat.Visible = false;
                    lnkConfigureTheValues.Visible = false;
                    nudBlockLength.Maximum = 100;
                }
                else
                {
                    // Any other data-type text shows the date format.
                    cboDateFormat.Visible = true;
                    lnkConfigureTheValues.Visible = false;
                }
            }
            catch (Exception e1)
            {
                try
                {
                    oTools.ErrorLog(e1.ToString(), e1.Message, "", this.Name, "NumberGenerator");
                }
                catch
                {
                }
                MessageBox.Show(e1.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Saves by operation (Add inserts; Update and View update), clears the fields and closes
        /// on success. A -1 from validation comes with an empty sErr, so the exception thrown below
        /// has an empty message and the check in the catch shows nothing more.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            string[] sSql = new string[1];
            string sErr = string.Empty;
            int iChk = -1;
            sOper = string.Empty;
            try
            {
                switch (dbOper)
                {
                    case NumberGen.DBOperation.Add:
                        {

                            iChk = InsertData(ref sErr);

                            if (iChk < 0)
                                throw new Exception(sErr);

                            ClearData();
                            break;
                        }
                    case NumberGen.DBOperation.Update:
                        {
                            iChk = UpdateData(ref sErr);
                            if (iChk < 0)
                                throw new Exception(sErr);

                            ClearData();
                            break;
                        }
                    case NumberGen.DBOperation.View:
                        {
                            iChk = UpdateData(ref sErr);
                            if (iChk < 0)
                                throw new Exception(sErr);

                            ClearData();
                            break;
                        }
                }

                // Only a result of 1 closes the form; FormClosing then merges the working copy
                // into the caller's dataset.
                if (iChk == 1)
                    this.Close();
            }
            catch (Exception e1)
            {
                try
                {
                    oTools.ErrorLog(e1.ToString(), e1.Message, "", this.Name, "NumberGenerator");
                }
                catch
                {
                }
                if (e1.Message.ToString() != "")
                {
                    MessageBox.Show(e1.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Saves like Ok but keeps the form open; sOper "Apply" makes InsertData keep the new id
        /// and row.
        /// </summary>
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            string sErr = string.Empty;
            int iChk = -1;
            sOper = "Apply";
            try
            {
                if (dbOper == NumberGen.DBOperation.Add)
                    iChk = InsertData(ref sErr);
                else
                    iChk = UpdateData(ref sErr);
                if (iChk < 0)
                    throw new Exception(sErr);

                if (dbOper == NumberGen.DBOperation.Add)
                {
                    // The window now edits the block just saved; its pre-defined values are read
                    // again from the database when they are configured next.
                    iBlock_id = iABlkid;
                    dbOper = NumberGen.DBOperation.Update;
                    oDsPredefinedLovs = new DataSet();
                }
            }
            catch (Exception e1)
            {
                try
                {
                    oTools.ErrorLog(e1.ToString(), e1.Message, "", this.Name, "NumberGenerator");
                }
                catch
                {
                }
                if (e1.Message.ToString() != "")
                {
                    MessageBox.Show(e1.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        private void label8_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Runs Check_Query on demand: an empty query gets M_2988, a failure M_6643 and a success a
        /// fixed confirmation.
        /// </summary>
        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            int iRetVal = -1;
            try
            {
                if (rtbSql.Text.Trim() == "")
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_2988"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                iRetVal = Check_Query();
                if (iRetVal == -1)
                {
                    MessageBox.Show(MsgManager.GetMessage("M_6643"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    rtbSql.Focus();
                }
                else
                    MessageBox.Show("Query validated successfully.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception e1)
            {
                try
                {
                    oTools.ErrorLog(e1.ToString(), e1.Message, "", this.Name, "NumberGenerator");
                }
                catch
                {
                }
                if (e1.Message != "")
                    MessageBox.Show(e1.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void frmBlockDetails_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, Cancel included, so blocks saved by Apply before a Cancel still
            // reach the caller through BlockDetails.
            oDsOrginal.Merge(oDsBlocks);
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Loads the block's pre-defined values only while the dataset has no tables, that is once
        /// per dataset, then opens the configure dialog modally. dbOper is passed as its int value.
        /// </summary>
        private void lnkConfigureTheValues_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int iRetVal = -1;
            string sErr = string.Empty;
            try
            {
                if ((oDsPredefinedLovs != null) && (oDsPredefinedLovs.Tables.Count == 0))
                    iRetVal = LoadLov(iBlock_id, ref oDsPredefinedLovs, ref sErr);

                frmPredefinedBlockConfigureValues oLOV = new frmPredefinedBlockConfigureValues(ref oTools, iBlock_id, txtBlockDesc.Text, (int)dbOper);                
                oLOV.StartPosition = FormStartPosition.CenterScreen;
                oLOV.oDsPredefinedLovs = oDsPredefinedLovs ; //This is the dataset required for Black Master Add/Update. Here we are passing refence to the child window.
                oLOV.ShowDialog();

                

            }
            catch (Exception e1)
            {
                try
                {
                    oTools.ErrorLog(e1.ToString(), e1.Message, "lnkConfigureTheValues_LinkClicked", this.Name, "NumberGenerator");
                }
                catch
                {
                }
                if (e1.Message != "")
                    MessageBox.Show(e1.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            }
        }

        /// <summary>
        /// Reads the block's rows from BLOCK_PREDEFINED_LOV with a serial number ordered by
        /// BLOCK_LOV_ID and STATUS 'O' on every row, which UpdateData treats as unchanged. Renames
        /// the table PREDEFINED_LOV and returns 1, or -1 with the message in sErr.
        /// </summary>
        private int LoadLov( int iBlockId, ref DataSet oDsLovs, ref string sErr)
        {
            int iRetVal = -1;
            string[] sSql = new string[3];
           
            int iChk = -1;

            try
            {

                sSql[2] = string.Format( "*,select ROW_NUMBER() OVER(ORDER BY BLOCK_LOV_ID)SLNO,BLOCK_ID,BLOCK_LOV_ID,LOV_VALUE,'O' STATUS from BLOCK_PREDEFINED_LOV where BLOCK_ID={0}", iBlockId);               
                iRetVal = oTools.GetData(oTools.Native, sSql, ref oDsLovs, ref sErr);
                if (iRetVal != 1)
                { throw new Exception(sErr); }
                if(oDsLovs!=null && oDsLovs.Tables.Count>0)
                    oDsLovs.Tables[0].TableName = "PREDEFINED_LOV";

                return 1;

            }
            catch (Exception e)
            { sErr = e.Message; return -1; }
        }

        private void cboDateFormat_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Replaces the data-type items: Autogenerate gets Numeric and Pre-defined, every other
        /// block type gets Alphabet and Numeric. The index-based selections in
        /// cboBlockType_SelectedIndexChanged depend on this order.
        /// </summary>
        private void Refresh_DataType()
        {
            try
            {
                if (cboBlockType.SelectedItem.ToString() == "Autogenerate")
                {
                    cboDataType.Items.Clear();
                    cboDataType.Items.Add("Numeric");
                    cboDataType.Items.Add("Pre-defined");
                }
                else
                {
                    cboDataType.Items.Clear();
                    cboDataType.Items.Add("Alphabet");
                    cboDataType.Items.Add("Numeric");
                    
                }
                
            }
            catch (Exception e1)
            {
            }
        }
        #endregion
}
}
