/*
 * Lists numbering templates in a tree and lets the user add, edit, view, remove and search them.
 * FillTemplates loads the templates into oDsTemplate, adds a computed MODULE_NAME column and binds
 * the tree to the table's DefaultView, so btnSearch_Click only has to set a RowFilter on that
 * view. Add and Property open frmCreateLinkNew on a copy of oDsTemplate (oDsTemplateCopy) and
 * merge the copy back by TEMPLATE_ID once the dialog closes. Remove asks
 * CheckTmplUsageAndConfirmDelete whether the template is in use and whether the user agrees,
 * deletes it through the Nucleus gateway, then drops the local row. Each toolbar action first
 * checks security access for the NGEN_TMPL module.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Shared;
using WSecurity;

namespace NumberGenerator
{
    /*
     Maintains Numbering Templates
     * */

    public partial class frmTemplateMaster : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared database and UI helper passed in by the caller; every query, error log and
        /// message caption in this form goes through it.
        /// </summary>
        private Shared.Tools oTools;
        private WSecurity.Tools oSecurity;
        /// <summary>
        /// Search-history helper, created on Load and again after each search to save the look-for
        /// text.
        /// </summary>
        private Search.CommomSearch oCommenSearch = null;
        /// <summary>
        /// Template list bound to the tree; its first table is keyed on TEMPLATE_ID once
        /// FillTemplates has run, which Rows.Find and Merge rely on.
        /// </summary>
        private DataSet oDsTemplate = new DataSet();
        /// <summary>
        /// Working copy handed by reference to frmCreateLinkNew; it is rebuilt from oDsTemplate
        /// before each dialog and merged back afterwards.
        /// </summary>
        private DataSet oDsTemplateCopy = new DataSet();
        /// <summary>
        /// Created on first use by the Add, Property or Remove handlers and then reused.
        /// </summary>
        private CSecurity oCSecurity = null;
        /// <summary>
        /// Holds the result of the most recent security check only; each handler resets it before
        /// checking.
        /// </summary>
        private bool bSecurity = false;



        /// <summary>
        /// Only builds the controls; oTools and oSecurity stay unset.
        /// </summary>
        public frmTemplateMaster()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Initialize variable and pass Tools
        /// </summary>
        /// <param name="roTools">Tools for database</param>
        public frmTemplateMaster(ref Shared.Tools roTools)
        {
            // Any exception while building the form or the security helper is swallowed, so the
            // form can come back without oSecurity set.
            try
            {
                InitializeComponent();
                oTools = roTools;
                oSecurity = new WSecurity.Tools(ref roTools);
            }
            catch { }
        }
        public frmTemplateMaster(string sView, ref Shared.Tools roTools)
        {
            try
            {
                InitializeComponent();
                oTools = roTools;
                oSecurity = new WSecurity.Tools(ref roTools);
                // Only the "Classic" view shows the Close button; every other value hides it.
                if (sView == "Classic")
                    tsClose.Visible = true;
                else
                    tsClose.Visible = false;
            }
            catch { }
        }
        /// <summary>
        /// Reloads the template list from NGEN_TEMPLATE_MASTER and rebinds the tree; it is public
        /// and is not called from Load, so the tree stays empty until this runs or Refresh is
        /// pressed.
        /// </summary>
        public void FillTemplates()
        {
            string[] sStatement = new string[1];
            string sErrorMsz = String.Empty;
            int RetValue = -1;

            try
            {

                Cursor.Current = Cursors.WaitCursor;
                // Rows with MODULE_ID 54 or IS_HIDDEN set are left out, and rows come back sorted
                // by code; the "*," prefix is the same one every GetData call in this form uses.
                sStatement[0] = "*,SELECT TEMPLATE_ID, TEMPLATE_CODE, TEMPLATE_DESC, MODULE_ID " +
                "FROM NGEN_TEMPLATE_MASTER " +
                "WHERE MODULE_ID<>54 AND IS_HIDDEN=0 " +
                "ORDER BY TEMPLATE_CODE ";

                RetValue = oTools.GetData(oTools.Native, sStatement, ref oDsTemplate, ref sErrorMsz);

                // GetData reports failure by returning -1 with the reason in sErrorMsz; throwing
                // routes it through the single logging and message path below.
                if (RetValue == -1)
                    throw new Exception(sErrorMsz);

                if (oDsTemplate != null && oDsTemplate.Tables.Count != 0)
                {
                    // The primary key on TEMPLATE_ID lets Remove_Template find a row with
                    // Rows.Find and lets Merge match edited rows instead of appending duplicates.
                    oDsTemplate.Tables[0].PrimaryKey = new DataColumn[] { oDsTemplate.Tables[0].Columns["TEMPLATE_ID"] };
                    oDsTemplate.Tables[0].AcceptChanges();
                    // MODULE_NAME is an expression column, so it is computed from MODULE_ID rather
                    // than stored; nested IIF calls map each listed module enum value to a display
                    // name, and any other id gets the literal text 'NULL'. For example a row whose
                    // MODULE_ID equals the PART value shows 'Part'.
                    oDsTemplate.Tables[0].Columns.Add("MODULE_NAME", typeof(System.String), "IIF(MODULE_ID =" + ((int)NucleusEnumerators.Nucleus_Objects.TRANSMITTAL).ToString() +
                    ",'Transmittal',IIF(MODULE_ID = " + ((int)NucleusEnumerators.Nucleus_Objects.PROJECT_SITE).ToString() + " ,'Project Sites',IIF(MODULE_ID = " + ((int)NucleusEnumerators.Nucleus_Objects.PROJECT).ToString() + " ,'Project',IIF(MODULE_ID = " + ((int)NucleusEnumerators.Nucleus_Objects.DOCUMENT).ToString() + " ,'Document',IIF(MODULE_ID = " + ((int)NucleusEnumerators.Nucleus_Objects.MOM).ToString() + " ,'Minutes of meeting',IIF(MODULE_ID = " + ((int)NucleusEnumerators.Nucleus_Objects.CHANGE_PROPOSAL).ToString() + " ,'Change Proposal',IIF(MODULE_ID = " + ((int)NucleusEnumerators.Nucleus_Objects.PART).ToString() + " ,'Part',IIF(MODULE_ID = " + ((int)NucleusEnumerators.Nucleus_Objects.CORRESPONDENCE).ToString() + " ,'Correspondence',IIF(MODULE_ID = " + ((int)NucleusEnumerators.Nucleus_Objects.TASK).ToString() + " ,'Task Code',IIF(MODULE_ID = " + ((int)NucleusEnumerators.Nucleus_Objects.CRMS).ToString() + " ,'CRMS',IIF(MODULE_ID = " + ((int)NucleusEnumerators.Nucleus_Objects.FACTORYORDER).ToString() + " ,'Factory Order',IIF(MODULE_ID = " + ((int)NucleusEnumerators.Nucleus_Objects.SUBMITTAL).ToString() + " ,'Submittal',IIF(MODULE_ID = " + ((int)NucleusEnumerators.Nucleus_Objects.PACKAGE).ToString() + " ,'Package',IIF(MODULE_ID = " + ((int)NucleusEnumerators.Nucleus_Objects.AVETTING_PROCESSED_DOC).ToString() + " ,'Live Commenting',IIF(MODULE_ID = " + ((int)NucleusEnumerators.Nucleus_Objects.DDRF).ToString() + " ,'RFI',IIF(MODULE_ID = " + ((int)NucleusEnumerators.Nucleus_Objects.CR).ToString() + " ,'Change Note','NULL'))))))))))))))))");
                    oDsTemplate.Tables[0].AcceptChanges();



                    // Binding the DefaultView rather than the table is what lets btnSearch_Click
                    // filter the tree by setting RowFilter on that view.
                    xtlTemplateDetails.ClearNodes();
                    xtlTemplateDetails.KeyFieldName = "TEMPLATE_ID";
                    xtlTemplateDetails.DataSource = oDsTemplate.Tables[0].DefaultView;
                }
            }
            catch (Exception eFillWizardTemplates)
            {
                try
                {
                    oTools.ErrorLog(eFillWizardTemplates.ToString(), eFillWizardTemplates.Message, "", this.Name, "NumberGenerator");
                }
                catch { }

                // The message is kept in sErrorMsz so both a GetData error and an exception are
                // shown by the same MessageBox below.
                sErrorMsz = eFillWizardTemplates.Message;
            }

            // Nothing is shown when the load succeeds, because sErrorMsz stays empty.
            if (sErrorMsz != "")
                MessageBox.Show(sErrorMsz, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            Cursor.Current = Cursors.Default; ;
        }

        /// <summary>
        /// Returns 1 when the template is deleted or the user declines, and -1 otherwise; sErr is
        /// filled only by the outer catch, so gateway failures are shown here and leave sErr empty.
        /// </summary>
        private int Remove_Template(int Tmpl_id, ref string sErr)
        {
            int iReturn = -1;
            int iSuccess = -1;
            string[] sSQLS = new string[2];
            string sSQL = string.Empty;
            DataSet oDsNgenMessages = new DataSet();
            DataSet oDsCollections = new DataSet();
            int iView = 0;
            int ReturnState = -1;
            int iModuleID = -1;
            String sXML = string.Empty;
            Nucleus_GateWay.cNumberGenerator oCNumberGenerator = null;
            DataSet oDSInput = null;
            DataRow drRow = null;
            String sNumber = string.Empty;
            int iProcessID = -1;
            try
            {

                // The module comes from the first selected node, not from Tmpl_id; int.TryParse
                // yields 0 on unparsable text, so only a negative value stops here, and it does so
                // with -1 and sErr empty.
                int.TryParse(xtlTemplateDetails.Selection[0]["MODULE_ID"].ToString(), out iModuleID);
                if (iModuleID < 0)
                    return iReturn;

                // Declining counts as success: returning 1 keeps tsmRemove_Click from raising an
                // error.
                if (!CheckTmplUsageAndConfirmDelete(Tmpl_id, iModuleID))
                    return 1;

                try
                {

                    //Here we are calling the Nucleus Gateway
                    //Here we call the ManageNumberingTemplate function

                    iProcessID = 2;
                    oCNumberGenerator = new Nucleus_GateWay.cNumberGenerator(ref oTools);
                    // The gateway first supplies the input schema in oDSInput; if it fails, the
                    // error text it returns in sNumber becomes the exception message.
                    if (oCNumberGenerator.GetSchemaManageNumberingTemplate(iProcessID, ref oDSInput, ref sNumber) != NucleusEnumerators.ReturnCode_Nucleus.SUCCESS)
                        throw new Exception(sNumber);
                    // The INPUT_MAIN table comes from the schema call above, so this row can only
                    // be built after it succeeds.
                    drRow = oDSInput.Tables["INPUT_MAIN"].NewRow();
                    drRow["PROCESS_ID"] = 1;
                    drRow["TMPL_ID"] = Tmpl_id;
                    oDSInput.Tables["INPUT_MAIN"].Rows.Add(drRow);
                    oDSInput.AcceptChanges();

                    if (oCNumberGenerator.ManageNumberingTemplate(iProcessID, ref oDSInput, ref sNumber) != NucleusEnumerators.ReturnCode_Nucleus.SUCCESS)
                    {
                        throw new Exception(sNumber);
                    }

                    // After the gateway deletes the template, the matching local row is removed
                    // and accepted so the bound tree drops it without a reload; Find depends on
                    // the TEMPLATE_ID key set in FillTemplates.
                    iReturn = 1;
                    DataRow DR = null;
                    DR = oDsTemplate.Tables[0].Rows.Find(Tmpl_id);
                    DR.Delete();
                    oDsTemplate.Tables[0].AcceptChanges();
                }

                catch (Exception eTemplateDeleteError)
                {
                    try
                    {
                        oTools.ErrorLog(eTemplateDeleteError.ToString(), eTemplateDeleteError.Message, "", this.Name, "NumberGenerator");
                    }
                    catch { }

                    // This inner handler shows the failure itself and leaves iReturn at -1 and
                    // sErr empty, so tsmRemove_Click only logs the empty-message exception it
                    // raises and shows nothing a second time.
                    MessageBox.Show(eTemplateDeleteError.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception eTemplateDeleteError)
            {
                try
                {
                    oTools.ErrorLog(eTemplateDeleteError.ToString(), eTemplateDeleteError.Message, "", this.Name, "NumberGenerator");
                }
                catch { }
                // Failures outside the gateway call (reading the selection, the usage check) are
                // passed back in sErr for the caller to raise and show.
                sErr = eTemplateDeleteError.Message;
            }

            return iReturn;
        }

        /// <summary>
        /// Check the template usage in different modules and gets confirmation from user to proceed with the temmplate deletion
        /// </summary>
        /// <param name="Tmpl_id">Template Id</param>
        /// <param name="Tmpl_ModuleId">Template Module Id</param>
        /// <returns>true - if confirmed to delete the template ;false - if not confirmed to delete the template</returns>
        private bool CheckTmplUsageAndConfirmDelete(int Tmpl_id, int Tmpl_ModuleId)
        {
            // Any exception is shown as a warning and the method returns false, so a failed check
            // never leads to deletion.
            int iReturn = -1;
            bool _DeleteResult = false;
            String _SqlErrorDescription = String.Empty;
            String ErrorMsg = String.Empty;
            String EndMap = String.Empty;
            String _ControlID = String.Empty;
            string[] _SqlStatm = new string[1];
            string[] _SqlStatms = new string[5];
            DataSet _SqlResult = null;
            DataSet _SqlResultTables = new DataSet();
            try
            {
                bool bTmpl_InUse = false;

                #region Template used in other Modules
                // Counts numbers already generated from this template; grouping by module gives
                // one row per module, and only the first row is read below.
                _SqlStatm[0] = "*,select COUNT(NGD.GEN_NO) as NO_COUNT  \r\n" +
                            "from NGEN_TEMPLATE_MASTER NGM  \r\n" +
                            "inner join NGEN_NUMBER_DETAILS NGD ON NGM.TEMPLATE_ID = NGD.TEMPLATE_ID \r\n" +
                            "where NGM.TEMPLATE_ID =" + Tmpl_id + " group by NGM.MODULE_ID";

                iReturn = oTools.GetData(oTools.Native, _SqlStatm, ref _SqlResultTables, ref _SqlErrorDescription);
                // An error is raised only when GetData fails and also supplies error text.
                if (iReturn != 1 && _SqlErrorDescription.Length > 0)
                    throw new Exception(_SqlErrorDescription);
                // ModuleId 0 - Document
                // ModuleId 3 - Change Proposal
                // ModuleId 4 - Change Notice
                // ModuleId 13 - Transmittal
                // ModuleId 19 - Correspondence
                if (_SqlResultTables.Tables.Count > 0 && _SqlResultTables.Tables[0].Rows.Count > 0)
                {
                    if (oTools.ConvertToInt(_SqlResultTables.Tables[0].Rows[0]["NO_COUNT"].ToString()) > 0)
                    {
                        bTmpl_InUse = true;
                        // The module name comes from the enum's ToString, with modules 3 and 4
                        // replaced by readable names for the message.
                        String _ModuleName = ((NucleusEnumerators.Nucleus_Objects)Tmpl_ModuleId).ToString();
                        if (Tmpl_ModuleId == 3)
                            _ModuleName = "Change Proposal";
                        else if (Tmpl_ModuleId == 4)
                            _ModuleName = "Change Note";
                        ErrorMsg = "Numbers are already generated using this Template for " + _ModuleName + " module.\r\n";
                    }
                }

                #endregion

                #region Template used in other Modules for different controls using SQL Queries

                // bMapFound records that any configuration refers to the template;
                // MandatorySetting records that an order refers to it, which blocks deletion.
                bool bMapFound = false;
                bool MandatorySetting = false;
                
                if (Tmpl_ModuleId == (int)NucleusEnumerators.Nucleus_Objects.DOCUMENT)
                {
                    // Each of the five statement slots feeds a fixed result table renamed below:
                    // slot 0 Document, 1 Project, 2 Order Line Items, 3 Part, 4 Control Settings.
                    // A module fills only the slots that apply to it, for example Transmittal uses
                    // slot 1 for its order transmittal types.
                    _SqlStatms[0] = "*, select G.GENEALOGY_STRING [Document Genealogy] from DP_LEVEL_DOC DLD \r\n" +
                                   "inner join NGEN_TEMPLATE_MASTER  NTM on DLD.DOC_NUM_TMPL_ID = NTM.TEMPLATE_ID \r\n" +
                                   "inner join GENEALOGY G on g.GENO_KEY = DLD.GENO_KEY \r\n" +
                                   "where NTM.TEMPLATE_ID = " + Tmpl_id;
                    _SqlStatms[1] = "*, select G.GENEALOGY_STRING [Project Genealogy] from DP_LEVEL_PROJECT DLP \r\n" +
                                   "inner join NGEN_TEMPLATE_MASTER  NTM on DLP.PROJECT_NUM_TMPL_ID = NTM.TEMPLATE_ID \r\n" +
                                   "inner join GENEALOGY G on g.GENO_KEY = DLP.GENO_KEY \r\n" +
                                   "where NTM.TEMPLATE_ID =" + Tmpl_id;

                    //Orders that use the selected template
                    _SqlStatms[2] = "*, select OM.ORDER_NO [Order ID] from ORDER_DOC_NUM_TEMPLATE OLD \r\n" +
                                    "inner join ORDER_MASTER OM on OLD.ORDER_ID = OM.ORDER_ID \r\n" +
                                    "where OLD.DOC_NUM_TEMPLATE_ID = " + Tmpl_id;

                }
                else if (Tmpl_ModuleId == (int)NucleusEnumerators.Nucleus_Objects.CORRESPONDENCE)
                {
                    _SqlStatms[0] = "*, select G.GENEALOGY_STRING [Correspondence Genealogy] from DP_LEVEL_DOC DLD \r\n" +
                                   "inner join NGEN_TEMPLATE_MASTER  NTM on DLD.DOC_NUM_TMPL_ID = NTM.TEMPLATE_ID \r\n" +
                                   "inner join GENEALOGY G on g.GENO_KEY = DLD.GENO_KEY \r\n" +
                                   "where NTM.TEMPLATE_ID = " + Tmpl_id;

                    // The IF EXISTS form returns one row with 'Correspondence' when the system
                    // configuration uses this template, and otherwise an empty result with the
                    // same Category column from a query that can never match.
                    _SqlStatms[4] = "*, if exists (select CORR_NUM_TEMPLATE from SYS_CONFIG where CORR_NUM_TEMPLATE = " + Tmpl_id + " )select 'Correspondence' [Category] else select G.GENEALOGY_STRING [Category] from GENEALOGY G where 1=2";


                }
                else if (Tmpl_ModuleId == (int)NucleusEnumerators.Nucleus_Objects.PART)
                {
                    _SqlStatms[3] = "*, select G.GENEALOGY_STRING Genealogy from DP_LEVEL_PART DLP\r\n" +
                                    "inner join NGEN_TEMPLATE_MASTER  NTM on DLP.PART_NUM_TMPL_ID = NTM.TEMPLATE_ID\r\n" +
                                    "inner join GENEALOGY G on g.GENO_KEY = DLP.GENO_KEY \r\n" +
                                    "where NTM.TEMPLATE_ID = " + Tmpl_id;
                }
                else if(Tmpl_ModuleId == (int)NucleusEnumerators.Nucleus_Objects.CR)// for CR/CN
                {
                    // Same IF EXISTS pattern as for Correspondence, checking the change note
                    // configuration and returning 'Change Note' when it uses the template.
                    _SqlStatms[4] = "*, if exists (select CN_TEMP_ID from CONFIG_CR where CN_TEMP_ID = " + Tmpl_id + " )select 'Change Note' [Category]  else select G.GENEALOGY_STRING [Category] from GENEALOGY G where 1=2";

                }
                else if (Tmpl_ModuleId == (int)NucleusEnumerators.Nucleus_Objects.TRANSMITTAL)
                {
                    _SqlStatms[1] = "*, select OM.ORDER_DESCRIPTION [Order Name],OTS.TRANS_TYPE_CODE [Transmittal type] from ORDER_TRANSMITTAL_TYPES OTS \r\n" +
                                    "inner join ORDER_MASTER OM on OTS.ORDER_ID = OM.ORDER_ID \r\n" +
                                    "where OTS.NUM_TEMPLATE_ID = " + Tmpl_id;
                }
                 
               
                // Unused slots get a query that matches no rows, so every slot yields a table and
                // the Tables[0] to Tables[4] lookups below always have five tables to read.
                for (int i = 0; i < _SqlStatms.Length; i++)
                {
                    if (_SqlStatms[i] == null || _SqlStatms[i].Length <= 0)
                    {
                        _SqlStatms[i] = "*, select G.GENEALOGY_STRING [Description] from GENEALOGY G where 1=2";
                    }
                }

                _SqlResult = new DataSet();
                iReturn = oTools.GetData(oTools.Native, _SqlStatms, ref _SqlResult, ref _SqlErrorDescription);
                if (iReturn != 1 && _SqlErrorDescription.Length > 0)
                    throw new Exception(_SqlErrorDescription);

                if (_SqlResult != null && _SqlResult.Tables.Count > 0)
                {
                    // Any row in any of the five tables means the template is referenced; for
                    // example a document template used by one order gives one row in table 2.
                    if (_SqlResult.Tables[0].Rows.Count > 0 || _SqlResult.Tables[1].Rows.Count > 0 || _SqlResult.Tables[2].Rows.Count > 0 || _SqlResult.Tables[3].Rows.Count>0 || _SqlResult.Tables[4].Rows.Count>0)
                    {

                        // The code expects GetData to name its tables TS_Table0 to TS_Table4;
                        // renaming them gives the captions shown in the usage window.
                        if (_SqlResult.Tables.Contains("TS_Table0"))
                            _SqlResult.Tables["TS_Table0"].TableName = "Document";
                        if (_SqlResult.Tables.Contains("TS_Table1"))
                            _SqlResult.Tables["TS_Table1"].TableName = "Project";
                        if (_SqlResult.Tables.Contains("TS_Table2"))
                        {
                            // Only the order table can block deletion; it is filled only for
                            // Document templates, so no other module can set MandatorySetting.
                            if (_SqlResult.Tables["TS_Table2"].Rows.Count > 0)
                            {
                                MandatorySetting = true;
                            }
                            _SqlResult.Tables["TS_Table2"].TableName = "Order Line Items";
                        }
                        if (_SqlResult.Tables.Contains("TS_Table3"))
                            _SqlResult.Tables["TS_Table3"].TableName = "Part";
                        if (_SqlResult.Tables.Contains("TS_Table4"))
                            _SqlResult.Tables["TS_Table4"].TableName = "Control Settings";

                        bMapFound = true;
                    }
                }

                // Four outcomes: numbers and references together, numbers only, references only,
                // or neither; only the window and message paths below can set _DeleteResult to
                // true.
                if (bTmpl_InUse || bMapFound) //showing the alert message for template deletion
                {
                    if (bTmpl_InUse && bMapFound)
                    {
                        if (MandatorySetting)
                        {
                            EndMap = "Numbering Template you are trying to remove is being used by the following modules.\r\n" + ErrorMsg + "It is used in Order Line Items where it is mandatory. You cannot remove it now";
                            _DeleteResult = false;
                        }
                        else
                            EndMap = "Numbering Template you are trying to remove is being used by the following modules.\r\n" + ErrorMsg + "Are you sure you want to remove it?";

                        // When deletion is mandatory-blocked the window is shown only as
                        // information and the result stays false, whatever button is pressed;
                        // otherwise only an "OK" control id allows deletion. For example numbers
                        // plus an order reference always returns false.
                        oTools.oIShowObj.ShowMultipleHelpWindow(EndMap, _SqlResult, "No:TemplateDeletion", MandatorySetting, ref _ControlID);
                        if (!MandatorySetting && _ControlID.ToUpper().Equals("OK"))
                            _DeleteResult = true;
                    }
                    else if (bTmpl_InUse && !bMapFound)
                    {
                        // With generated numbers but no references, a plain Yes/No box is enough
                        // because there are no tables to show.
                        EndMap = ErrorMsg + "Are you sure you want to remove it?";
                        if (MessageBox.Show(EndMap, oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            _DeleteResult = true;
                        else
                            _DeleteResult = false;

                    }
                    else if (bMapFound && !bTmpl_InUse)
                    {
                        if (MandatorySetting)
                        {
                            EndMap = "Numbering Template you are trying to remove is being used by the following modules.\r\nIt is used in Order Line Items where it is mandatory. You cannot remove it now";
                            _DeleteResult = false;
                        }
                        else
                            EndMap = "Numbering Template you are trying to remove is being used by the following modules.\r\nAre you sure you want to remove it?";

                        oTools.oIShowObj.ShowMultipleHelpWindow(EndMap, _SqlResult, "No:TemplateDeletion", MandatorySetting, ref _ControlID);
                        if (!MandatorySetting && _ControlID.ToUpper().Equals("OK"))
                            _DeleteResult = true;
                    }
                }
                else
                {
                     // No usage at all gets the standard confirmation text M_373.
                     if (MessageBox.Show(WMsg.MsgManager.GetMessage("M_373"), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        _DeleteResult = true;
                    else
                        _DeleteResult = false;
                }

                #endregion
            }
            catch (Exception _Ex)
            {
                MessageBox.Show(_Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // The locals are cleared whether or not an exception occurred; the return value is
                // already held in _DeleteResult.
                _SqlResult = null;
                _SqlResultTables = null;
                _SqlStatm = null;
                _SqlStatms = null;
            }
            return _DeleteResult;
        }
        /// <summary>
        /// Each entry is a visible label, padding from GetString, then the DataView column name;
        /// btnSearch_Click reads from index 850 onward and trims, so label plus padding must reach
        /// past index 850 for the column name to come out whole.
        /// </summary>
        private void FillSearchCriteria()
        {
            tsbCmbStatus.Items.Add("Module" + oTools.GetString(" ", 1000) + "MODULE_NAME");
            tsbCmbStatus.Items.Add("Code" + oTools.GetString(" ", 1000) + "TEMPLATE_CODE");
            tsbCmbStatus.Items.Add("Description" + oTools.GetString(" ", 1000) + "TEMPLATE_DESC");
            // The first criterion (Module) is selected by default whenever any item exists.
            tsbCmbStatus.SelectedIndex = tsbCmbStatus.Items.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// Opens the template designer for a new template and merges any templates it adds into the
        /// list.
        /// </summary>
        private void tsmAdd_Click(object sender, EventArgs e)
        {

            string[] sSQLStms = new string[1];
            string sErrMsz = String.Empty;
            DataSet oDST = new DataSet();
            int iRetVal = -1;
            int iNewNo = -1;
            try
            {
                string sSecurityErr = string.Empty;
                if (oCSecurity == null) oCSecurity = new CSecurity(ref oTools);
                bSecurity = false;
                bSecurity = oCSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.NUMBER_GENERATOR, (int)Security_Modules.NGEN_TMPL, oTools.LoginName, CSecurity.SecurityAccess.CREATE, ref sSecurityErr);
                // Access is refused only when the check fails and also returns error text; a false
                // result with empty text lets the add go ahead.
                if (!bSecurity && sSecurityErr != string.Empty)
                {
                    MessageBox.Show(sSecurityErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                #region Fill the DATASET with EMPTY Template Details

                // TEMPLATE_ID = 0 is used to fetch the NGEN_TEMPLATE_DETAILS columns with no rows,
                // giving the dialog an empty block table to fill.
                sSQLStms[0] = "*,SELECT BLOCK_ID, POSITION, IS_INDEPENDENT, START_NO, END_NO, SEPERATOR, DEPENDENT_QUERY,MAPPING_FIELD,NEXT_NO,REVERSE_MAPPING_FIELD,DISPLAY_ORDER " +
                    "FROM NGEN_TEMPLATE_DETAILS WHERE TEMPLATE_ID = 0";

                iRetVal = oTools.GetData(oTools.Native, sSQLStms, ref oDST, ref sErrMsz);

                // Without a result table there is nothing to pass to the dialog, so the handler
                // ends quietly.
                if (oDST == null)
                    goto ExitProc;
                if (oDST.Tables.Count == 0)
                    goto ExitProc;

                oDST.Tables[0].PrimaryKey = new DataColumn[] { oDST.Tables[0].Columns["BLOCK_ID"] };
                // The added columns give the empty table the block master fields that the Property
                // query returns through its join, so frmCreateLinkNew receives the same shape in
                // Add and Update mode; blkSelect is added only here.
                oDST.Tables[0].Columns.Add("blkSelect", typeof(System.Int32));
                oDST.Tables[0].Columns.Add("BLOCK_CODE", typeof(System.String));
                oDST.Tables[0].Columns.Add("BLOCK_DESC", typeof(System.String));
                oDST.Tables[0].Columns.Add("BLOCK_TYPE", typeof(System.String));
                oDST.Tables[0].Columns.Add("LENGTH", typeof(System.Int32));
                oDST.Tables[0].Columns.Add("DATA_TYPE", typeof(System.String));
                oDST.Tables[0].AcceptChanges();
                #endregion

                // The dialog works on a fresh copy of the current list, so anything it changes
                // reaches the bound list only through the Merge after it closes.
                oDsTemplateCopy = null;
                oDsTemplateCopy = oDsTemplate.Copy();

                // iNewNo is -1 because no template id exists yet; iModule still holds the module
                // of the template last opened by Property, or 0 if none was.
                frmCreateLinkNew frmCreateLinkNew_Refresh = new frmCreateLinkNew(ref oTools, oDST, NumberGen.DBOperation.Add, iNewNo, iModule, ref oDsTemplateCopy);
                frmCreateLinkNew_Refresh.StartPosition = FormStartPosition.CenterScreen;
                frmCreateLinkNew_Refresh.ShowDialog();
                // Rows are matched on TEMPLATE_ID, so edited templates are updated and new ones
                // appended; the last node is then focused and scrolled into view, on the
                // assumption that the new template is appended last.
                oDsTemplate.Merge(oDsTemplateCopy);
                oDsTemplate.AcceptChanges();
                xtlTemplateDetails.FocusedNode = xtlTemplateDetails.Nodes.LastNode;
                xtlTemplateDetails.MakeNodeVisible(xtlTemplateDetails.Nodes.LastNode);
            }
            catch (Exception eAddTemplate)
            {
                try
                {
                    oTools.ErrorLog(eAddTemplate.ToString(), eAddTemplate.Message, "", this.Name, "NumberGenerator");
                }
                catch { }
                MessageBox.Show(eAddTemplate.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        ExitProc: ;

        }

        private void tsClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Module id of the template most recently opened by tsmProperty_Click; tsmAdd_Click also
        /// passes it to frmCreateLinkNew.
        /// </summary>
        int iModule = 0;

        /// <summary>
        /// Opens the selected template's blocks in frmCreateLinkNew, editable only while no numbers
        /// have been generated from it, and merges the result back.
        /// </summary>
        private void tsmProperty_Click(object sender, EventArgs e)
        {
            string[] sSQLStms = new string[2];
            string sErrMsz = String.Empty;
            DataSet oDST = new DataSet();
            int iRetVal = -1;
            int iCurrNo = -1;
            try
            {


                // Nothing happens when the tree is empty or nothing is selected.
                if (xtlTemplateDetails.Nodes.Count == 0)
                    goto ExitProc;
                if (xtlTemplateDetails.Selection.Count == 0)
                    goto ExitProc;

                string sSecurityErr = string.Empty;
                if (oCSecurity == null) oCSecurity = new CSecurity(ref oTools);
                bSecurity = false;
                bSecurity = oCSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.NUMBER_GENERATOR, (int)Security_Modules.NGEN_TMPL, oTools.LoginName, CSecurity.SecurityAccess.UPDATE, ref sSecurityErr);
                // As in tsmAdd_Click, an UPDATE denial stops the handler only when it comes with
                // error text.
                if (!bSecurity && sSecurityErr != string.Empty)
                {
                    MessageBox.Show(sSecurityErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (xtlTemplateDetails.Selection[0] != null)
                    xtlTemplateDetails.MakeNodeVisible(xtlTemplateDetails.Selection[0]);
                // Both ids come from the first selected node; Convert.ToInt32 throws on empty
                // text, which the catch below logs and shows.
                iCurrNo = Convert.ToInt32(xtlTemplateDetails.Selection[0]["TEMPLATE_ID"].ToString());
                iModule = Convert.ToInt32(xtlTemplateDetails.Selection[0]["MODULE_ID"].ToString());
                #region Fill the DATASET with Template Details

                // Joins each block used by the template with its block master definition, in
                // POSITION order; the REPLACE turns '*SELECT' into 'SELECT' in DEPENDENT_QUERY
                // before the dialog sees it.
                sSQLStms[0] = "*,SELECT NGEN_BLOCK_MASTER.BLOCK_ID, NGEN_BLOCK_MASTER.BLOCK_CODE, " +
                    "NGEN_BLOCK_MASTER.BLOCK_DESC, NGEN_BLOCK_MASTER.BLOCK_TYPE,NGEN_BLOCK_MASTER.LENGTH, NGEN_BLOCK_MASTER.DATA_TYPE, " +
                    " NGEN_TEMPLATE_DETAILS.POSITION, NGEN_TEMPLATE_DETAILS.IS_INDEPENDENT, NGEN_TEMPLATE_DETAILS.START_NO, NGEN_TEMPLATE_DETAILS.END_NO, " +
                    "NGEN_TEMPLATE_DETAILS.SEPERATOR, REPLACE(NGEN_TEMPLATE_DETAILS.DEPENDENT_QUERY, '*SELECT', 'SELECT') AS DEPENDENT_QUERY, NGEN_TEMPLATE_DETAILS.MAPPING_FIELD,NGEN_TEMPLATE_DETAILS.NEXT_NO,NGEN_TEMPLATE_DETAILS.DISPLAY_ORDER,NGEN_TEMPLATE_DETAILS.REVERSE_MAPPING_FIELD " +
                    "FROM NGEN_TEMPLATE_DETAILS " +
                    "INNER JOIN NGEN_BLOCK_MASTER " +
                    " ON NGEN_TEMPLATE_DETAILS.BLOCK_ID = NGEN_BLOCK_MASTER.BLOCK_ID " +
                    "WHERE NGEN_TEMPLATE_DETAILS.TEMPLATE_ID= " + iCurrNo + " ORDER BY NGEN_TEMPLATE_DETAILS.POSITION ";
                iRetVal = oTools.GetData(oTools.Native, sSQLStms, ref oDST, ref sErrMsz);

                if (oDST == null)
                    goto ExitProc;
                if (oDST.Tables.Count == 0)
                    goto ExitProc;
                // Keying on BLOCK_ID lets the dialog look blocks up by id.
                oDST.Tables[0].PrimaryKey = new DataColumn[] { oDST.Tables[0].Columns["BLOCK_ID"] };
                oDST.Tables[0].AcceptChanges();
                #endregion
                oDsTemplateCopy = null;
                oDsTemplateCopy = oDsTemplate.Copy();

                DataSet __oDS_NumberDetails = new DataSet();

                // Used only to see whether any number has been generated from this template.
                sSQLStms[0] = "*,SELECT * FROM NGEN_NUMBER_DETAILS WHERE TEMPLATE_ID=" + iCurrNo;
                iRetVal = oTools.GetData(oTools.Native, sSQLStms, ref __oDS_NumberDetails, ref sErrMsz);
                if (!(iRetVal == (int)NucleusEnumerators.ReturnCode_Nucleus.SUCCESS))
                {
                    throw new Exception(sErrMsz);
                }
                if (__oDS_NumberDetails.Tables.Count > 0)
                {
                    // With no generated numbers the template opens in Update mode; once any number
                    // exists it opens in View mode so its blocks are only shown. If the query
                    // returns no table, no dialog opens at all.
                    if (__oDS_NumberDetails.Tables[0].Rows.Count == 0)
                    {
                        frmCreateLinkNew frmCreateLinkNew_Refresh = new frmCreateLinkNew(ref oTools, oDST,
                            NumberGen.DBOperation.Update, iCurrNo, iModule, ref oDsTemplateCopy);
                        frmCreateLinkNew_Refresh.StartPosition = FormStartPosition.CenterScreen;
                        frmCreateLinkNew_Refresh.ShowDialog();
                    }
                    else
                    {
                        frmCreateLinkNew frmCreateLinkNew_Refresh = new frmCreateLinkNew(ref oTools, oDST,
                            NumberGen.DBOperation.View, iCurrNo, iModule, ref oDsTemplateCopy);
                        frmCreateLinkNew_Refresh.StartPosition = FormStartPosition.CenterScreen;
                        frmCreateLinkNew_Refresh.ShowDialog();
                    }
                }

                // Merging by TEMPLATE_ID carries code or description changes made in the dialog
                // back into the bound list.
                oDsTemplate.Merge(oDsTemplateCopy);
                oDsTemplate.AcceptChanges();
            }
            catch (Exception eShowProperty)
            {
                try
                {
                    oTools.ErrorLog(eShowProperty.ToString(), eShowProperty.Message, "", this.Name, "NumberGenerator");
                }
                catch { }
                MessageBox.Show(eShowProperty.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        ExitProc: ;
        }

        private void nbiProject_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
        }

        private void nbiDocument_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
        }

        private void documentToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void nbiTransmittal_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
        }

        private void nbiProjectSites_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
        }

        /// <summary>
        /// Checks the selection and DELETE access, then hands the selected template id to
        /// Remove_Template.
        /// </summary>
        private void tsmRemove_Click(object sender, EventArgs e)
        {
            string sErr = string.Empty;
            int iRetVal = -1;
            try
            {
                if (xtlTemplateDetails.Nodes.Count == 0)
                    goto ExitProc;
                if (xtlTemplateDetails.Selection.Count == 0)
                    goto ExitProc;

                // The wait cursor stays on through the usage queries and the gateway call and is
                // reset on the way out.
                Cursor.Current = Cursors.WaitCursor;
                if (xtlTemplateDetails.Selection[0] != null)
                    xtlTemplateDetails.MakeNodeVisible(xtlTemplateDetails.Selection[0]);

                string sSecurityErr = string.Empty;
                if (oCSecurity == null) oCSecurity = new CSecurity(ref oTools);
                bSecurity = false;
                bSecurity = oCSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.NUMBER_GENERATOR, (int)Security_Modules.NGEN_TMPL, oTools.LoginName, CSecurity.SecurityAccess.DELETE, ref sSecurityErr);
                if (!bSecurity && sSecurityErr != string.Empty)
                {
                    MessageBox.Show(sSecurityErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                iRetVal = Remove_Template(Convert.ToInt32(xtlTemplateDetails.Selection[0]["TEMPLATE_ID"].ToString()), ref sErr);
                // Only -1 is an error; a declined confirmation comes back as 1 and ends silently.
                if (iRetVal == -1)
                    throw new Exception(sErr);
            }
            catch (Exception eRemoveTemplate)
            {
                try
                {
                    oTools.ErrorLog(eRemoveTemplate.ToString(), eRemoveTemplate.Message, "", this.Name, "NumberGenerator");
                }
                catch { }

                // Empty messages are logged but not shown; Remove_Template uses this path for
                // failures it has already shown.
                if (eRemoveTemplate.Message != "")
                    MessageBox.Show(eRemoveTemplate.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        ExitProc: ;
            Cursor.Current = Cursors.Default; ;
        }

        private void xtlTemplateDetails_SelectionChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prepares the form but does not load templates: it fills the look-for combo from saved
        /// search history, builds the criteria list and registers the form with the workflow
        /// manager.
        /// </summary>
        private void frmTemplateMaster_Load(object sender, EventArgs e)
        {
            string sErr = string.Empty;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                oTools.Msg("Reading Template details...");
                Shared.WidowsXP.XPVisualize(this);

                oCommenSearch = new Search.CommomSearch(ref oTools);
                oCommenSearch.FillSearchCombo(tsbCmbLookFor, Search.CommomSearch.SearhModule.NUMBERING_TEMPLATE);
                FillSearchCriteria();

                // For work flow
                CWEIManager ocwWeiManager = null;
                object rootobject = null;
                ocwWeiManager = new CWEIManager(ref oTools);
                rootobject = this;
                string err = string.Empty;
                // The workflow manager is given the assembly module name, the form name and the
                // form itself; a result other than 1 is ignored.
                if (!(ocwWeiManager.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref rootobject, ref err) == 1))
                {
                }
            }
            catch (Exception eTemplate)
            {
                try
                {
                    oTools.ErrorLog(eTemplate.ToString(), eTemplate.Message, "", this.Name, "NumberGenerator");
                }
                catch { }
                MessageBox.Show(eTemplate.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void transmittalToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void projectSitesToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears the look-for text before reloading; FillTemplates reports its own errors, so
        /// anything else thrown here is swallowed and only the cursor is reset.
        /// </summary>
        private void tsmRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.tsbCmbLookFor.Text = "";
                FillTemplates();
            }
            catch { }
            finally
            {
                Cursor.Current = Cursors.Default;

            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            string sErrMsza = String.Empty;
            string sErrMsz = String.Empty;
            DataSet oDS = new DataSet();
            DataSet oDS1 = new DataSet();
            int iCurrNo = 1;

            NumberGen NG = new NumberGen(ref oTools);

            try
            {
                MessageBox.Show(sErrMsza);
            }
            catch (Exception eShowProperty)
            {
                try
                {
                    oTools.ErrorLog(eShowProperty.ToString(), eShowProperty.Message, "", this.Name, "NumberGenerator");
                }
                catch { }
                MessageBox.Show(eShowProperty.Message);

            }

        }

        private void nbiMOM_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
        }



        /// <summary>
        /// Filters the bound view by the chosen column using the look-for text as a prefix; with no
        /// text, the filter is reset to show every row with a nonzero TEMPLATE_ID.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            string sFilter = string.Empty;
            string sColum = string.Empty;
            try
            {
                if (tsbCmbLookFor.Text.Trim() != string.Empty || tsbCmbLookFor.SelectedIndex != -1)
                {
                    if (!this.tsbCmbLookFor.Text.Equals(""))
                    {
                        tsbCmbLookFor.Visible = true;
                        // sFilter gets the column name from the padded criteria entry and sColum
                        // gets the search text in upper case. For example Module with "TRA" gives
                        // MODULE_NAME LIKE 'TRA%'.
                        sFilter = tsbCmbStatus.Text.Substring(850, tsbCmbStatus.Text.Length - 850).Trim();
                        sColum = tsbCmbLookFor.Text.ToString().Trim().ToUpper();

                        if (!tsbCmbLookFor.Text.ToString().Trim().Equals(""))
                        {
                            try
                            {
                                // The text goes through CompileSQL before it is placed in the LIKE
                                // pattern; an invalid filter expression shows message M_2406 and
                                // stops before the text is saved to history.
                                oDsTemplate.Tables[0].DefaultView.RowFilter = sFilter + " LIKE '" + oTools.CompileSQL(sColum) + "%'";
                            }
                            catch
                            {
                                MessageBox.Show(WMsg.MsgManager.GetMessage("M_2406"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }

                        if (!tsbCmbLookFor.Equals(""))
                        {
                            try
                            {
                                // A new search helper saves the look-for text into the combo's
                                // history; failures here are ignored so they never undo the
                                // filter.
                                oCommenSearch = new Search.CommomSearch(ref oTools);
                                oCommenSearch.SaveSearchCombo(tsbCmbLookFor, Search.CommomSearch.SearhModule.NUMBERING_TEMPLATE);
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        oDsTemplate.Tables[0].DefaultView.RowFilter = "TEMPLATE_ID <> 0";
                    }
                }
                else
                {
                    oDsTemplate.Tables[0].DefaultView.RowFilter = "TEMPLATE_ID <> 0";
                }

            }
            catch (Exception Err)
            {
                try
                {
                    oTools.ErrorLog(Err.ToString(), Err.Message, "", this.Name, "NumberGenerator");
                }
                catch { }
                MessageBox.Show(Err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
        }

        /// <summary>
        /// Enter in the look-for box runs the same search as the Search button.
        /// </summary>
        private void tsbCmbLookFor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnSearch_Click(sender, e);
            }
        }

        private void tsbHelp_Click(object sender, EventArgs e)
        {
            // Help is shown through the shared tools.
            oTools.ShowHelp_Event();
        }

    }

}
