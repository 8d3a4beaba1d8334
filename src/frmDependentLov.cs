/*
 * Shows the list of values for one template block and lets the user pick, add, edit or remove
 * entries. The list is requested together with the current values of the block's dependent blocks.
 * The constructor copies the template and dependent-block datasets. On Load the form checks their
 * columns, fetches the list through FillLOV and shows the dependent blocks through FillDepBlock.
 * Add and Properties open frmDependentLOVEntry over the shared oDsLOV and rebind to what it
 * returns, Remove deletes on the server before touching oDsLOV, and Select puts the chosen VALUE
 * into the public sLOV and hides the form.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Shared;
using Nucleus_GateWay;
using WSecurity;
using WMsg;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace NumberGenerator
{
    public partial class frmDependentLov : System.Windows.Forms.Form
    {
        public frmDependentLov()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// DataSet.Copy gives the form its own structure and data, so edits made here do not reach
        /// the caller's datasets even though they are passed by ref. Only the Tools object is
        /// shared with the caller. The fields must be set before InitializeComponent, because Load
        /// reads them.
        /// </summary>
        public frmDependentLov(ref DataSet roDsTempl, ref DataSet roDsDepBlock, ref Shared.Tools roTools)
        {
            this.oDSTemplate = roDsTempl.Copy();
            this.oDsDepBlock = roDsDepBlock.Copy();
            this.oTools = roTools;
            InitializeComponent();
        }

        #region Declarations
        /// <summary>
        /// Shared tool object used for error logging, the application name, the login name, and to
        /// build cNumberGenerator, CSecurity and CWEIManager.
        /// </summary>
        Shared.Tools oTools;
        int iTemplateID = 0;
        int iBlockId = 0;
        /// <summary>
        /// Holds the list being shown in xtlClassType. FillLOV fills it, the entry form's result
        /// replaces it, and DeleteLOV removes rows from it.
        /// </summary>
        DataSet oDsLOV = new DataSet();
        DataSet oDSTemplate = new DataSet();
        DataSet oDsDepBlock = new DataSet();
        string sTable = "";
        /// <summary>
        /// Trimmed DATA_TYPE of the first template row. DeleteLOV compares it case-insensitively
        /// with NUMERIC and ALPHABET to pick the key type for Rows.Find.
        /// </summary>
        string sDataType = "";
        /// <summary>
        /// Left empty unless Select, or a double-click on the list, runs with at least one node
        /// selected.
        /// </summary>
        public string sLOV = "";
        #endregion

        #region Procedures


        /// <summary>
        /// Fetches the empty request schema, fills one INPUT_MAIN row and one INPUT_BLOCK_DETAILS
        /// row per dependent block, and then calls GetLOVDetails. The result goes into oDsLOV,
        /// which is bound to xtlClassType when it has rows. The template and block ids sent are
        /// read from the first row of oDSTemplate.
        /// </summary>
        private void FillLOV(int iTmpId, int iBlkId, ref string rsErr)
        {
            string[] sParameters = new string[1];
            string m_sProcedureName = "";
            int iPage = 1;
            cNumberGenerator objNumGen = new cNumberGenerator(ref oTools);
            DataSet ods = null;
            DataRow odr = null;
            NucleusEnumerators.ReturnCode_Nucleus eRetCode = NucleusEnumerators.ReturnCode_Nucleus.Failed;

            try
            {
                // A Failed return code is turned into an exception carrying rsErr, so the catch
                // below logs the error and shows it.
                if (objNumGen.GetSchemaGetLOVDetails(ref ods, ref rsErr) == NucleusEnumerators.ReturnCode_Nucleus.Failed)
                {
                    throw (new Exception(rsErr));
                }

                odr = ods.Tables["INPUT_MAIN"].NewRow();

                odr["PROCESS_ID"] = 1;
                odr["TEMPLATE_ID"] = oDSTemplate.Tables[0].Rows[0]["TEMPLATE_ID"];
                odr["BLOCK_ID"] = oDSTemplate.Tables[0].Rows[0]["BLOCK_ID"];
                ods.Tables["INPUT_MAIN"].Rows.Add(odr);

                // Every row uses PROCESS_ID 1, the same as the main row. For example, two
                // dependent-block rows with BLK_NEW_VALUE "A" and "7" add two detail rows, one for
                // each BLOCK_ID with its value.
                if (oDsDepBlock != null && oDsDepBlock.Tables.Count > 0 && oDsDepBlock.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < oDsDepBlock.Tables[0].Rows.Count; i++)
                    {
                        odr = ods.Tables["INPUT_BLOCK_DETAILS"].NewRow();
                        odr["PROCESS_ID"] = 1;
                        odr["BLOCK_ID"] = oDsDepBlock.Tables[0].Rows[i]["BLOCK_ID"];
                        odr["BLOCK_VALUE"] = oDsDepBlock.Tables[0].Rows[i]["BLK_NEW_VALUE"];
                        ods.Tables["INPUT_BLOCK_DETAILS"].Rows.Add(odr);
                    }
                }

                eRetCode = objNumGen.GetLOVDetails(ref ods, ref oDsLOV, ref rsErr);
                if (eRetCode == NucleusEnumerators.ReturnCode_Nucleus.Failed)
                {
                    throw (new Exception(rsErr));
                }
                else if (oDsLOV != null && oDsLOV.Tables[0].Rows.Count > 0)
                {
                    // The tree is bound to the DefaultView, so later changes to oDsLOV's first
                    // table show up without binding it again.
                    xtlClassType.KeyFieldName = "VALue";
                    xtlClassType.DataSource = oDsLOV.Tables[0].DefaultView;
                    // VALUE becomes the table's primary key, which lets DeleteLOV use Rows.Find
                    // with the selected value.
                    oDsLOV.Tables[0].PrimaryKey = new DataColumn[] { oDsLOV.Tables[0].Columns["VALUE"] };
                    // Selecting the first node means Select, Properties and Remove have a row to
                    // act on without any click first.
                    if (xtlClassType.Nodes.Count > 0)
                    {
                        xtlClassType.Nodes.FirstNode.Selected = true;
                    }
                }
            }
            catch (Exception er)
            {
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "FillLOV", this.Name, "NumberGenerator");
                }
                catch { }
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Binds the dependent blocks for display only, and does so only when the first table has
        /// rows. rsErr is not written here.
        /// </summary>
        private void FillDepBlock(ref string rsErr)
        {
            if (oDsDepBlock != null && oDsDepBlock.Tables.Count > 0 && oDsDepBlock.Tables[0].Rows.Count > 0)
            {
                xtlDepBlock.KeyFieldName = "BLOCK_Id";
                xtlDepBlock.DataSource = oDsDepBlock.Tables[0].DefaultView;

                if (xtlDepBlock.Nodes.Count > 0)
                {
                    xtlDepBlock.Nodes.FirstNode.Selected = true;
                }
            }
        }

        /// <summary>
        /// Finds the row whose VALUE matches the selection and sends its NGEN_LIST_ID to ManageLOV
        /// as a DELETE. The local row is dropped only after the server call succeeds.
        /// </summary>
        private void DeleteLOV(string sValue, ref string rsErr)
        {
            string[] sParameters = new string[1];
            string[] sWaterMark = new string[1];
            string m_sProcedureName = "";
            DataRow odr2 = null;
            int iPage = 1;
            string xml = string.Empty;
            cNumberGenerator objNumGen = new cNumberGenerator(ref oTools);
            DataSet ods = null;
            DataRow odr = null;
            NucleusEnumerators.ReturnCode_Nucleus eRetCode = NucleusEnumerators.ReturnCode_Nucleus.Failed;

            try
            {
                oDsLOV.Tables[0].PrimaryKey = new DataColumn[] { oDsLOV.Tables[0].Columns["VALUE"] };
                // A NUMERIC list is searched with an Int32 key, so a value that is not a number
                // makes Convert throw into the catch. A data type other than NUMERIC or ALPHABET
                // leaves odr2 null, so reading NGEN_LIST_ID from it throws and the message is
                // shown.
                if (sDataType.ToUpper() == "NUMERIC")
                    odr2 = oDsLOV.Tables[0].Rows.Find(Convert.ToInt32(sValue));
                else if (sDataType.ToUpper() == "ALPHABET")
                    odr2 = oDsLOV.Tables[0].Rows.Find(sValue);

                if (objNumGen.GetSchemaManageLOV((int)NucleusEnumerators.Operation.DELETE, ref ods, ref rsErr) == NucleusEnumerators.ReturnCode_Nucleus.Failed)
                {
                    throw (new Exception(rsErr));
                }
                odr = ods.Tables["INPUT_MAIN"].NewRow();

                odr["PROCESS_ID"] = 1;
                odr["NGEN_LIST_ID"] = odr2["NGEN_LIST_ID"];
                ods.Tables["INPUT_MAIN"].Rows.Add(odr);

                eRetCode = objNumGen.ManageLOV((int)NucleusEnumerators.Operation.DELETE, ref ods, ref rsErr);
                if (eRetCode == NucleusEnumerators.ReturnCode_Nucleus.Failed)
                {
                    throw (new Exception(rsErr));
                }
                // AcceptChanges after Remove leaves the local dataset with no pending changes,
                // matching what the server now holds.
                oDsLOV.Tables[0].Rows.Remove(odr2);
                oDsLOV.AcceptChanges();
            }
            catch (Exception er)
            {
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "DeleteLOV", this.Name, "NumberGenerator");
                }
                catch { }
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Every required column is checked before anything loads. On any failure the Add,
        /// Properties, Remove and Select buttons are disabled, on the toolbar as well.
        /// </summary>
        private void frmDependentLov_Load(object sender, EventArgs e)
        {
            string rsErr = "";
            CWEIManager globFunct = null;
            object ctrlObj = null;

            try
            {
                //Check if the parent dataset and the temporal dataset is valid. 
                if (oDSTemplate == null || oDSTemplate.Tables[0].Rows.Count == 0) throw (new Exception("Invalid template Dataset."));
                if (!oDSTemplate.Tables[0].Columns.Contains("TEMPLATE_ID")) { throw (new Exception("Dataset does not contain the field 'TEMPLATE_ID'.")); }
                if (!oDSTemplate.Tables[0].Columns.Contains("BLOCK_ID")) { throw (new Exception("Dataset does not contain the field 'BLOCK_ID'.")); }
                if (!oDSTemplate.Tables[0].Columns.Contains("DATA_TYPE")) { throw (new Exception("Dataset does not contain the field 'DATA_TYPE'.")); }
                if (!oDSTemplate.Tables[0].Columns.Contains("LENGTH")) { throw (new Exception("Dataset does not contain the field 'LENGTH'.")); }

                // As with the template, the dependent-block dataset must have rows and the four
                // columns that FillLOV, FillDepBlock and the entry form read.
                if (oDsDepBlock == null || oDsDepBlock.Tables[0].Rows.Count == 0) throw (new Exception("Invalid template Dataset."));
                if (!oDsDepBlock.Tables[0].Columns.Contains("BLOCK_ID")) { throw (new Exception("Dataset does not contain the field 'BLOCK_ID'.")); }
                if (!oDsDepBlock.Tables[0].Columns.Contains("BLOCK_DESC")) { throw (new Exception("Dataset does not contain the field 'BLOCK_DESC'.")); }
                if (!oDsDepBlock.Tables[0].Columns.Contains("BLK_NEW_VALUE")) { throw (new Exception("Dataset does not contain the field 'BLK_NEW_VALUE'.")); }
                if (!oDsDepBlock.Tables[0].Columns.Contains("DATA_TYPE")) { throw (new Exception("Dataset does not contain the field 'DATA_TYPE'.")); }

                // TryParse leaves an id at 0 when the text is not an integer. In that case the
                // list is not fetched, but the dependent blocks are still shown.
                sDataType = oDSTemplate.Tables[0].Rows[0]["DATA_TYPE"].ToString().Trim();
                Int32.TryParse(oDSTemplate.Tables[0].Rows[0]["TEMPLATE_ID"].ToString(), out iTemplateID);
                Int32.TryParse(oDSTemplate.Tables[0].Rows[0]["BLOCK_ID"].ToString(), out iBlockId);

                if (iTemplateID > 0 && iBlockId > 0) FillLOV(iTemplateID, iBlockId, ref rsErr);
                FillDepBlock(ref rsErr);

                // CWEIManager receives the assembly module name, the form name and the form
                // itself. This runs only when every earlier step succeeded.
                globFunct = new CWEIManager(ref oTools);
                ctrlObj = (this);
                string maskString = string.Empty;

                globFunct.Initialise(Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref ctrlObj, ref maskString);

            }
            catch (Exception er)
            {
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "NumberGenerator");
                }
                catch { }
                // Shows the full exception text here, where the other handlers show only Message.
                // The Close button stays enabled so the form can still be dismissed.
                MessageBox.Show(er.ToString(), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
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

        /// <summary>
        /// Requires write access. Opens the entry form in mode 0 with an empty value, and takes its
        /// oDSIndLOV as the new list only when that list has rows.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            string sErrMsg = string.Empty;

            try
            {
                CSecurity oSecurity = new CSecurity(ref oTools);
                if (!oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.NumberGeneratorEngine, 44, oTools.LoginName, CSecurity.SecurityAccess.Write, ref sErrMsg))
                {
                    MessageBox.Show(MsgManager.GetMessage("M_4696"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                frmDependentLOVEntry objFrmLOVEntry = new frmDependentLOVEntry(0, "", ref oDSTemplate, ref oDsLOV, oDsDepBlock, ref oTools);
                objFrmLOVEntry.StartPosition = FormStartPosition.CenterScreen;
                objFrmLOVEntry.ShowDialog();

                if (objFrmLOVEntry.oDSIndLOV != null && objFrmLOVEntry.oDSIndLOV.Tables.Count > 0 && objFrmLOVEntry.oDSIndLOV.Tables[0].Rows.Count > 0)
                {
                    // The result is copied before the entry form is disposed, so the list does not
                    // depend on that form's objects.
                    oDsLOV = objFrmLOVEntry.oDSIndLOV.Copy();
                }
                objFrmLOVEntry.Close();
                objFrmLOVEntry.Dispose();

                // Rebinding happens even when the entry form returned nothing, which shows oDsLOV
                // again with its first node selected.
                if (oDsLOV != null && oDsLOV.Tables.Count > 0)
                {
                    xtlClassType.KeyFieldName = "VALUe";
                    xtlClassType.DataSource = oDsLOV.Tables[0].DefaultView;
                    if (xtlClassType.Nodes.Count > 0)
                    {
                        xtlClassType.Nodes.FirstNode.Selected = true;
                    }
                }
            }
            catch (Exception er)
            {
                try { oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "NumberGenerator"); }
                catch { }
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Works like Add but opens the entry form in mode 1 with the VALUE of the first selected
        /// node. It stops with a message when nothing is selected.
        /// </summary>
        private void btnProperties_Click(object sender, EventArgs e)
        {
            string sErrMsg = string.Empty;

            try
            {
                CSecurity oSecurity = new CSecurity(ref oTools);
                if (!oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.NumberGeneratorEngine, 44, oTools.LoginName, CSecurity.SecurityAccess.Write, ref sErrMsg))
                {
                    MessageBox.Show(MsgManager.GetMessage("M_4696"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (xtlClassType.Selection.Count == 0) throw (new Exception("Please select any LOV."));

                // With multi-select on, only the first selected node is edited.
                frmDependentLOVEntry objFrmLOVEntry = new frmDependentLOVEntry(1, xtlClassType.Selection[0]["VALUE"].ToString(), ref oDSTemplate, ref oDsLOV, oDsDepBlock, ref oTools);
                objFrmLOVEntry.StartPosition = FormStartPosition.CenterScreen;
                objFrmLOVEntry.ShowDialog();

                if (objFrmLOVEntry.oDSIndLOV != null && objFrmLOVEntry.oDSIndLOV.Tables[0].Rows.Count > 0)
                {
                    oDsLOV = objFrmLOVEntry.oDSIndLOV.Copy();
                }
                objFrmLOVEntry.Close();
                objFrmLOVEntry.Dispose();

                if (oDsLOV != null && oDsLOV.Tables[0].Rows.Count > 0)
                {
                    xtlClassType.KeyFieldName = "VALUe";
                    xtlClassType.DataSource = oDsLOV.Tables[0].DefaultView;
                    if (xtlClassType.Nodes.Count > 0)
                    {
                        xtlClassType.Nodes.FirstNode.Selected = true;
                    }
                }
            }
            catch (Exception er)
            {
                try { oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "NumberGenerator"); }
                catch { }
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Hide keeps the form object, so sLOV and its other fields can still be read once the
        /// dialog has ended.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Does nothing while nothing is selected. Otherwise it stores the first selected node's
        /// VALUE as text and hides the form.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            try
            {
                if (xtlClassType.Selection.Count > 0)
                {
                    sLOV = xtlClassType.Selection[0]["VALUE"].ToString();
                    this.Hide();
                }
            }
            catch (Exception er)
            {
                try { oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "NumberGenerator"); }
                catch { }
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void xtlClassType_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Requires the same write access as Add and Properties. Deletes only the first selected
        /// node, and does nothing when none is selected.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            string rsErr = "";
            string sErrMsg = string.Empty;

            try
            {
                CSecurity oSecurity = new CSecurity(ref oTools);
                if (!oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.NumberGeneratorEngine, 44, oTools.LoginName, CSecurity.SecurityAccess.Write, ref sErrMsg))
                {
                    MessageBox.Show(MsgManager.GetMessage("M_4696"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (xtlClassType.Selection.Count > 0)
                {
                    DeleteLOV(xtlClassType.Selection[0]["VALUE"].ToString(), ref rsErr);
                }
            }
            catch (Exception er)
            {
                try { oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "NumberGenerator"); }
                catch { }
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// A mouse double-click on the list works the same way as pressing Select.
        /// </summary>
        private void xtlClassType_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                btnSelect_Click(sender, e);
            }
            catch (Exception er)
            {
                try { oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "NumberGenerator"); }
                catch { }
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion
    }
}
