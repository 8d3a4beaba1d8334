/*
 * Shows a template search dialog whose rows come from oTools.GetData into oDSTemplates, bound
 * through Tables[0].DefaultView to the xtlTemplates tree list. Load fills the module lists and
 * templates. The Search button builds a fresh SQL query from either the toolbar look-for box or
 * the advanced panel, while typing in the look-for box only filters the rows already loaded
 * through RowFilter. When bFromProject is set, rows are picked with a check column and returned as
 * a comma-joined id list in sTemplateIds; otherwise one selected row fills iTmplId, sTmplCode and
 * sTmplDesc. The form hides itself rather than closing, so callers can still read those public
 * fields afterwards.
 */
using System;
using System.Linq;
using Nucleus = Shared;
using System.Windows.Forms;
using WMsg;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;

namespace NumberGenerator
{
    public partial class frmTemplateSearch : Form
    {
        /// <summary>
        /// Supplied by the ref constructors and used for data access, error logging and message-box
        /// titles; the parameterless constructor leaves it unset.
        /// </summary>
        Nucleus.Tools oTools;
        /// <summary>
        /// Holds the rows of the last load or search; its first table's DefaultView is both the
        /// tree list's data source and the target of the look-for RowFilter.
        /// </summary>
        System.Data.DataSet oDSTemplates = new System.Data.DataSet();
        /// <summary>
        /// -1 means no module restriction; a value of 0 or more limits every query, filter and
        /// module combo to that single Nucleus_Objects member.
        /// </summary>
        int iModuleId = -1;
        /// <summary>
        /// Comma-separated template ids placed verbatim inside a DataTable IN clause to pre-check
        /// rows, e.g. "3,7" gives the filter TMPL_ID IN (3,7).
        /// </summary>
        string sSelTempIds = string.Empty;
        /// <summary>
        /// Must be set before the form is shown, because Load reads it to reveal the check column,
        /// and Select and Close read it to choose multi-row or single-row results.
        /// </summary>
        public bool bFromProject = false;
        /// <summary>
        /// Single-selection results stay -1 and empty until a row is chosen in non-project mode.
        /// </summary>
        public int iTmplId = -1;
        public string sTmplCode = "";
        public string sTmplDesc = "";
        public System.Data.DataSet oDsTemplate = new System.Data.DataSet();
        public int iIsCalledFromOrder = 0;
        /// <summary>
        /// Multi-selection result rebuilt on every Select or Close; for example, checked rows with
        /// ids 4 and 9 give "4,9", and no checked rows give an empty string.
        /// </summary>
        public string sTemplateIds = string.Empty;
        

        public frmTemplateSearch()
        {
            InitializeComponent();
        }

        public frmTemplateSearch(ref Nucleus.Tools roTools)
        {
            oTools = roTools;
            InitializeComponent();
        }

        public frmTemplateSearch(int iModuleId, ref Nucleus.Tools roTools)
        {
            InitializeComponent();
            oTools = roTools;
            this.iModuleId = iModuleId;
        }

        /// <summary>
        /// Opening with sSelTempIds lets FillTemplates and SearchTemplates tick previously chosen
        /// templates again.
        /// </summary>
        public frmTemplateSearch(int iModuleId, string sSelTempIds, ref Nucleus.Tools roTools)
        {
            InitializeComponent();
            oTools = roTools;
            this.iModuleId = iModuleId;
            this.sSelTempIds = sSelTempIds;
        }

        /// <summary>
        /// Toggles between the simple toolbar search and the advanced panel; SearchTemplates reads
        /// tsbAdvanced.CheckState to decide which set of inputs builds the WHERE clause.
        /// </summary>
        private void tsbAdvanced_Click(object sender, EventArgs e)
        {
            try
            {
                splitContainer1.Panel1Collapsed = !(splitContainer1.Panel1Collapsed);
                // The toolbar look-for controls are disabled while the advanced panel is open, so
                // only one set of criteria is active at a time.
                tsbCmbLookFor.Enabled = !tsbCmbLookFor.Enabled;
                tsbCmbStatus.Enabled = !tsbCmbStatus.Enabled;
                tslLookFor.Enabled = !tslLookFor.Enabled;
                tsbAdvanced.CheckState = (tsbAdvanced.CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked);
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTemplateSearch));
                // The checked state shows the image stored for tsbAdvnImage, and the unchecked
                // state restores the button's own image.
                tsbAdvanced.Image = (tsbAdvanced.CheckState == CheckState.Unchecked ? ((System.Drawing.Image)(resources.GetObject("tsbAdvanced.Image"))) : ((System.Drawing.Image)(resources.GetObject("tsbAdvnImage.Image"))));
                // Criteria from the mode just left are cleared so they cannot silently shape the
                // next search.
                ClearControls();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "NumberGenerator"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// In project mode, closing still collects the checked ids exactly as Select does; in
        /// single mode, it only hides, leaving the single-selection fields as they were.
        /// </summary>
        private void tsbClose_Click(object sender, EventArgs e)
        {
            sTemplateIds = string.Empty;
            if (bFromProject)
            {
                if (oDSTemplates != null && oDSTemplates.Tables.Count > 0 && oDSTemplates.Tables[0].Rows.Count > 0)
                {
                    // The filter ICHK = 1 matches because rpiChk writes 1 for checked and 0 for
                    // unchecked.
                    System.Data.DataRow[] drSel = oDSTemplates.Tables[0].Select("ICHK = 1");
                    if (drSel != null && drSel.Length > 0)
                    {
                        for (int iIndx = 0; iIndx < drSel.Length; iIndx++)
                        {
                            sTemplateIds = sTemplateIds + drSel[iIndx]["TMPL_ID"].ToString() + ",";
                        }
                        // Drops the trailing separator, turning "4,9," into "4,9".
                        if (sTemplateIds.Length > 0 && sTemplateIds.EndsWith(",")) sTemplateIds = sTemplateIds.Substring(0, sTemplateIds.Length - 1);
                    }
                }
                this.Hide();
            }
            this.Hide();
        }

        /// <summary>
        /// Status index 0 searches by module through a fixed drop-down list, while 1, 2 and 3
        /// (code, description and number of blocks in SearchTemplates) take free text, so the
        /// module items are removed.
        /// </summary>
        private void tsbCmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                switch (tsbCmbStatus.SelectedIndex)
                {
                    case 0: tsbCmbLookFor.DropDownStyle = ComboBoxStyle.DropDownList; FillModules(tsbCmbLookFor); break;
                    case 1: tsbCmbLookFor.DropDownStyle = ComboBoxStyle.DropDown; tsbCmbLookFor.Items.Clear(); break;
                    case 2: tsbCmbLookFor.DropDownStyle = ComboBoxStyle.DropDown; tsbCmbLookFor.Items.Clear(); break;
                    case 3: tsbCmbLookFor.DropDownStyle = ComboBoxStyle.DropDown; tsbCmbLookFor.Items.Clear(); break;
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "NumberGenerator"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void frmTemplateSearch_Load(object sender, EventArgs e)
        {
            try
            {
                // The check column appears only in project mode, where several templates can be
                // picked.
                if (bFromProject)
                {
                    tlcChk.Visible = true;
                    tlcChk.VisibleIndex = 0;
                }
                // Starts with the advanced panel collapsed, matching tsbAdvanced's initial
                // unchecked state.
                splitContainer1.Panel1Collapsed = true;
                FillModules(cboModules);
                // Templates are loaded before the status is preset, because setting the status
                // adds and selects the module item, which raises TextChanged, and that handler
                // filters oDSTemplates.Tables[0].
                FillTemplates();
                // With a module restriction, status 0 is preselected so the look-for box shows
                // that one module.
                if (iModuleId > -1)
                {
                    if (tsbCmbStatus.Items.Count > 0)
                    {
                        tsbCmbStatus.SelectedIndex = 0;
                    }
                }
                Nucleus.CWEIManager oCWEIMgr = null;
                object oObject = null;
                // The manager is initialised with the executing module's name, this form's name
                // and the form itself; its return value is not acted on.
                oCWEIMgr = new Nucleus.CWEIManager(ref oTools);
                oObject = this;
                string sMsg = string.Empty;
                if (oCWEIMgr.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref oObject, ref sMsg) == 1)
                {
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "NumberGenerator"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Resets every criterion and reloads the unfiltered list for the current module
        /// restriction.
        /// </summary>
        private void tsbClear_Click(object sender, EventArgs e)
        {
            try
            {
                ClearControls();
                FillTemplates();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "NumberGenerator"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void tsbSearch_Click(object sender, EventArgs e)
        {
            try
            {
                SearchTemplates();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "NumberGenerator"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void tsbSelect_Click(object sender, EventArgs e)
        {
            Select();
        }

        /// <summary>
        /// Project mode returns all checked ids and hides even if none are checked; single mode
        /// reads the first selected node and stays open when nothing is selected.
        /// </summary>
        private void Select()
        {
            sTemplateIds = string.Empty;
            try
            {
                if (bFromProject)
                {
                    if (oDSTemplates != null && oDSTemplates.Tables.Count > 0 && oDSTemplates.Tables[0].Rows.Count > 0)
                    {
                        System.Data.DataRow[] drSel = oDSTemplates.Tables[0].Select("ICHK = 1");
                        if (drSel != null && drSel.Length > 0)
                        {
                            for (int iIndx = 0; iIndx < drSel.Length; iIndx++)
                            {
                                sTemplateIds = sTemplateIds + drSel[iIndx]["TMPL_ID"].ToString() + ",";
                            }
                            if (sTemplateIds.Length > 0 && sTemplateIds.EndsWith(",")) sTemplateIds = sTemplateIds.Substring(0, sTemplateIds.Length - 1);
                        }
                    }
                    this.Hide();
                }
                else
                {
                    if (xtlTemplates.Selection.Count > 0)
                    {
                        // TMPL_ID is converted through its string form, so a non-numeric value
                        // throws and is reported by the catch below.
                        iTmplId = Convert.ToInt32(xtlTemplates.Selection[0]["TMPL_ID"].ToString());
                        sTmplCode = xtlTemplates.Selection[0]["TMPL_CODE"].ToString();
                        sTmplDesc = xtlTemplates.Selection[0]["TMPL_DESC"].ToString();
                        this.Hide();
                    }
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "NumberGenerator"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Fills the advanced panel's module combo without clearing it first. A restriction adds
        /// only that module's enum name, with Change_Note shown as Change Note; otherwise all enum
        /// names are listed, and their index is later sent as MODULE_ID.
        /// </summary>
        private void FillModules(ComboBox oCboObj)
        {
            try
            {
                string sObjdes = "";
                if (iModuleId >= 0)
                {
                    sObjdes = ((Nucleus.NucleusEnumerators.Nucleus_Objects)iModuleId).ToString();
                    if (sObjdes == "Change_Note")
                    {
                        sObjdes = "Change Note";
                    }
                    oCboObj.Items.Add(sObjdes);
                    if (oCboObj.Items.Count > 0) oCboObj.SelectedIndex = 0;
                }
                else
                {
                    foreach (string sRes in System.Enum.GetNames(typeof(Nucleus.NucleusEnumerators.Nucleus_Objects)))
                    {
                        oCboObj.Items.Add(sRes);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// The toolbar variant adds the enum value itself when restricted, so its text is the
        /// enum's ToString without the Change Note spacing; the Contains checks stop repeated
        /// status changes from adding duplicates.
        /// </summary>
        private void FillModules(ToolStripComboBox oCboObj)
        {
            try
            {
                string sObjdes = "";
                if (iModuleId >= 0)
                {
                    if (!oCboObj.Items.Contains((Nucleus.NucleusEnumerators.Nucleus_Objects)iModuleId)) oCboObj.Items.Add((Nucleus.NucleusEnumerators.Nucleus_Objects)iModuleId);
                    if (oCboObj.Items.Count > 0) oCboObj.SelectedIndex = 0;
                }
                else
                {
                    foreach (string sRes in System.Enum.GetNames(typeof(Nucleus.NucleusEnumerators.Nucleus_Objects)))
                    {
                        if (!oCboObj.Items.Contains(sRes)) oCboObj.Items.Add(sRes);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Setting the status index to -1 raises SelectedIndexChanged with a value that matches no
        /// case, leaving the look-for box in free-text mode.
        /// </summary>
        private void ClearControls()
        {
            tsbCmbStatus.SelectedIndex = -1;
            tsbCmbLookFor.DropDownStyle = ComboBoxStyle.DropDown;
            tsbCmbLookFor.Items.Clear();
            tsbCmbLookFor.Text = "";
            cboModules.SelectedIndex = -1;
            txtCode.Text = "";
            txtDesc.Text = "";
            // Zero means no block-count criterion, because SearchTemplates only uses values above
            // 0.
            nudNoOfBlocks.Value = 0;
        }

        /// <summary>
        /// Loads templates for the current module restriction, fills module names, re-ticks the
        /// preselected ids and binds the result, throwing on a data error so the calling handler's
        /// catch reports it.
        /// </summary>
        private void FillTemplates()
        {
            string[] sQryGetTemplate = new string[1];
            int iTempRes = 1;
            string sMsg = "";
            // Only the module-restricted query supplies the ICHK column that the check column and
            // the ICHK = 1 filters use.
            if (iModuleId == -1) sQryGetTemplate[0] = "*,SELECT TEMPLATE_ID AS TMPL_ID,'' AS MODULE_NAME,TEMPLATE_CODE AS TMPL_CODE,TEMPLATE_DESC AS TMPL_DESC,MODULE_ID,NO_OF_BLOCKS AS NO_OF_BLKS FROM NGEN_TEMPLATE_MASTER";
            else sQryGetTemplate[0] = "*,SELECT 0 as ICHK,TEMPLATE_ID AS TMPL_ID,'' AS MODULE_NAME,TEMPLATE_CODE AS TMPL_CODE,TEMPLATE_DESC AS TMPL_DESC,MODULE_ID,NO_OF_BLOCKS AS NO_OF_BLKS FROM NGEN_TEMPLATE_MASTER WHERE MODULE_ID=" + iModuleId.ToString();
            // GetData fills oDSTemplates by ref and returns -1 on failure, with the reason in
            // sMsg.
            iTempRes = oTools.GetData(oTools.Native, sQryGetTemplate, ref oDSTemplates, ref sMsg);
            FillModuleInDataSet(ref oDSTemplates);
            if (iTempRes == -1) throw new Exception(sMsg);
            if (oDSTemplates != null && oDSTemplates.Tables.Count > 0 && oDSTemplates.Tables[0].Rows.Count > 0)
            {
                if (bFromProject && sSelTempIds.Length > 0)
                {
                    System.Data.DataRow[] drSel = oDSTemplates.Tables[0].Select("TMPL_ID IN (" + sSelTempIds + ")");
                    if (drSel != null && drSel.Length > 0)
                    {
                        for (int iIndx = 0; iIndx < drSel.Length; iIndx++)
                        {
                            drSel[iIndx]["ICHK"] = 1;
                        }
                    }
                }
                xtlTemplates.KeyFieldName = "TMPL_Id";
                // Binding the DefaultView rather than the table lets the look-for RowFilter change
                // what the tree shows.
                xtlTemplates.DataSource = oDSTemplates.Tables[0].DefaultView;
                if (xtlTemplates.Nodes.Count > 0)
                {
                    // Preselecting the first node lets Select or a double-click return a template
                    // without a prior click.
                    xtlTemplates.Nodes.FirstNode.Selected = true;
                }
            }
        }

        /// <summary>
        /// Replaces each row's empty MODULE_NAME with the Nucleus_Objects name for its MODULE_ID,
        /// e.g. the member Change_Note becomes Change Note; an id with no enum member shows as its
        /// number, following Enum.ToString.
        /// </summary>
        private void FillModuleInDataSet(ref System.Data.DataSet oDsTmps)
        {
            string sObjdes = string.Empty;

            foreach (System.Data.DataRow drRow in oDsTmps.Tables[0].Rows)
            {
                sObjdes = ((Nucleus.NucleusEnumerators.Nucleus_Objects)Convert.ToInt32(drRow["MODULE_ID"])).ToString();
                if (sObjdes == "Change_Note")
                {
                    sObjdes = "Change Note";
                }
                drRow["MODULE_NAME"] = sObjdes;
                // Accepting changes keeps the filled names from counting as pending edits in the
                // dataset.
                oDsTmps.AcceptChanges();
            }
        }

        /// <summary>
        /// Rebuilds the query from the active criteria, runs it and rebinds the tree, clearing it
        /// when nothing matches.
        /// </summary>
        private void SearchTemplates()
        {
            string[] sQry = new string[1];
            int iRes = 1;
            string sMsg = "";
            string sWheOrAnd = "";
            string sWhere = string.Empty;
            sQry[0] = "*,SELECT  0 as ICHK, TEMPLATE_ID AS TMPL_ID,'' AS MODULE_NAME,TEMPLATE_CODE AS TMPL_CODE,TEMPLATE_DESC AS TMPL_DESC,MODULE_ID,NO_OF_BLOCKS AS NO_OF_BLKS  FROM NGEN_TEMPLATE_MASTER ";
            if (iModuleId > -1)
            {
                // In simple mode, this suffix adds the module restriction to the code, description
                // and block-count searches, e.g. a code search for AB with module 5 gives
                // TEMPLATE_CODE LIKE N'AB%' AND MODULE_ID=5, using the text after CompileSQL.
                sWhere = " AND MODULE_ID=" + iModuleId.ToString();
            }
            if (tsbAdvanced.CheckState == CheckState.Unchecked)
            {
                // Criteria apply only when the look-for box has text or a selected item;
                // otherwise, only the module restriction, if any, is used.
                if (tsbCmbLookFor.Text.Trim() != string.Empty || tsbCmbLookFor.SelectedIndex != -1)
                {
                    switch (tsbCmbStatus.SelectedIndex)
                    {
                        case 0:
                            if (iModuleId > -1)
                            {
                                sQry[0] = sQry[0] + "WHERE MODULE_ID=" + iModuleId.ToString();
                            }
                            else
                            {
                                // Without a restriction, the combo position is used as the module
                                // id, which lines up only while the listed enum names keep the
                                // order of their numeric values.
                                sQry[0] = sQry[0] + "WHERE MODULE_ID=" + tsbCmbLookFor.SelectedIndex.ToString();
                            }
                            break;
                        case 1: sQry[0] = sQry[0] + "WHERE TEMPLATE_CODE LIKE N'" + oTools.CompileSQL(tsbCmbLookFor.Text.Trim()) + "%'" + sWhere; break;
                        case 2: sQry[0] = sQry[0] + "WHERE TEMPLATE_DESC LIKE N'" + oTools.CompileSQL(tsbCmbLookFor.Text.Trim()) + "%'" + sWhere; break;
                        // Non-numeric text falls back to matching templates with zero blocks.
                        case 3: if (Nucleus.Tools.IsNumeric(tsbCmbLookFor.Text.Trim())) sQry[0] = sQry[0] + "WHERE NO_OF_BLOCKS=" + Convert.ToInt32(tsbCmbLookFor.Text.Trim()).ToString() + sWhere; else sQry[0] = sQry[0] + "WHERE NO_OF_BLOCKS=0" + sWhere; break;
                        // With no status chosen, typed text is ignored and only the module
                        // restriction applies.
                        case -1:
                            if (iModuleId > -1)
                            {
                                sQry[0] = sQry[0] + "WHERE MODULE_ID=" + iModuleId.ToString();
                            }
                            break;
                    }
                }
                else if (iModuleId > -1)
                {
                    sQry[0] = sQry[0] + "WHERE MODULE_ID=" + iModuleId.ToString();
                }
            }

            else if (tsbAdvanced.CheckState == CheckState.Checked)
            {
                // sWheOrAnd records whether WHERE has been written, so the first advanced
                // criterion opens the clause and later ones join with AND. For example, module
                // combo index 2 with 4 blocks yields MODULE_ID=2 then AND NO_OF_BLOCKS=4.
                // iModuleId takes priority over the module combo.
                if (iModuleId > -1)
                {
                    sWheOrAnd = " WHERE ";
                    sQry[0] = sQry[0] + sWheOrAnd + " MODULE_ID=" + iModuleId.ToString();
                }
                else if (cboModules.SelectedIndex != -1)
                {
                    sWheOrAnd = " WHERE ";
                    sQry[0] = sQry[0] + sWheOrAnd + " MODULE_ID=" + cboModules.SelectedIndex.ToString();
                }
                if (txtCode.Text.Trim() != string.Empty)
                {
                    if (sWheOrAnd.Trim() != string.Empty) sQry[0] = sQry[0] + "AND TEMPLATE_CODE LIKE N'" + oTools.CompileSQL(txtCode.Text.Trim()) + "%'";
                    else
                    {
                        sWheOrAnd = "WHERE";
                        sQry[0] = sQry[0] + sWheOrAnd + " TEMPLATE_CODE LIKE N'" + oTools.CompileSQL(txtCode.Text.Trim()) + "%'";
                    }
                }
                if (txtDesc.Text.Trim() != string.Empty)
                {
                    if (sWheOrAnd.Trim() != string.Empty) sQry[0] = sQry[0] + "AND TEMPLATE_DESC LIKE N'" + oTools.CompileSQL(txtDesc.Text.Trim()) + "%'";
                    else
                    {
                        sWheOrAnd = "WHERE";
                        sQry[0] = sQry[0] + sWheOrAnd + " TEMPLATE_DESC LIKE N'" + oTools.CompileSQL(txtDesc.Text.Trim()) + "%'";
                    }
                }
                if (nudNoOfBlocks.Value > 0)
                {
                    if (sWheOrAnd.Trim() != string.Empty) sQry[0] = sQry[0] + "AND NO_OF_BLOCKS=" + nudNoOfBlocks.Value.ToString();
                    else
                    {
                        sWheOrAnd = "WHERE";
                        sQry[0] = sQry[0] + sWheOrAnd + " NO_OF_BLOCKS=" + nudNoOfBlocks.Value.ToString();
                    }
                }
            }
            iRes = oTools.GetData(oTools.Native, sQry, ref oDSTemplates, ref sMsg);
            FillModuleInDataSet(ref oDSTemplates);
            // The error check follows FillModuleInDataSet, so the module-name pass runs on
            // whatever GetData left in the dataset.
            if (iRes == -1) throw new Exception(sMsg);
            if (oDSTemplates != null && oDSTemplates.Tables.Count > 0 && oDSTemplates.Tables[0].Rows.Count > 0)
            {
                if (bFromProject && sSelTempIds.Length > 0)
                {
                    System.Data.DataRow[] drSel = oDSTemplates.Tables[0].Select("TMPL_ID IN (" + sSelTempIds + ")");
                    if (drSel != null && drSel.Length > 0)
                    {
                        for (int iIndx = 0; iIndx < drSel.Length; iIndx++)
                        {
                            drSel[iIndx]["ICHK"] = 1;
                        }
                    }
                }
                xtlTemplates.KeyFieldName = "TMPL_Id";
                xtlTemplates.DataSource = oDSTemplates.Tables[0].DefaultView;
                if (xtlTemplates.Nodes.Count > 0)
                {
                    xtlTemplates.Nodes.FirstNode.Selected = true;
                }
            }
            else xtlTemplates.Nodes.Clear();
        }

        /// <summary>
        /// Double-clicking a row picks it just like the Select button.
        /// </summary>
        private void xtlTemplates_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Select();
        }

        /// <summary>
        /// Filters the rows already loaded on every keystroke without querying the database, using
        /// the DataTable's alias columns TMPL_CODE, TMPL_DESC and NO_OF_BLKS; empty text removes
        /// the filter.
        /// </summary>
        private void tsbCmbLookFor_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (tsbCmbLookFor.Text.Trim() != string.Empty || tsbCmbLookFor.SelectedIndex != -1)
                {
                    switch (tsbCmbStatus.SelectedIndex)
                    {
                        case 0:
                            if (iModuleId > -1)
                            {
                                oDSTemplates.Tables[0].DefaultView.RowFilter = " MODULE_ID=" + iModuleId.ToString();
                            }
                            else
                            {
                                oDSTemplates.Tables[0].DefaultView.RowFilter = " MODULE_ID=" + tsbCmbLookFor.SelectedIndex.ToString();
                            }
                            break;
                        case 1: oDSTemplates.Tables[0].DefaultView.RowFilter = "TMPL_CODE LIKE  '" + oTools.CompileSQL(tsbCmbLookFor.Text.ToString().Trim().ToUpper()) + "%'"; break;
                        case 2: oDSTemplates.Tables[0].DefaultView.RowFilter = "TMPL_DESC LIKE  '" + oTools.CompileSQL(tsbCmbLookFor.Text.ToString().Trim().ToUpper()) + "%'"; break;
                        case 3: if (Nucleus.Tools.IsNumeric(tsbCmbLookFor.Text.Trim())) oDSTemplates.Tables[0].DefaultView.RowFilter = "NO_OF_BLKS = " + Convert.ToInt32(tsbCmbLookFor.Text.Trim()).ToString(); else oDSTemplates.Tables[0].DefaultView.RowFilter = "NO_OF_BLKS = 0"; break;
                    }
                    // The DataSource is reassigned after changing the filter so the tree shows the
                    // filtered view.
                    xtlTemplates.DataSource = oDSTemplates.Tables[0].DefaultView;
                }
                else
                {
                    oDSTemplates.Tables[0].DefaultView.RowFilter = "";
                    xtlTemplates.DataSource = oDSTemplates.Tables[0].DefaultView;
                }
            }
            catch (Exception ex)
            {
                // Failures show a fixed message from MsgManager before logging, and unlike the
                // other handlers, the log uses the source name Number Generation.
                MessageBox.Show(MsgManager.GetMessage("M_1884"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Number Generation"); }
                catch { }
            }
        }

        /// <summary>
        /// PostEditor pushes the checkbox value into the bound row at once, so the ICHK = 1 filter
        /// in Select and Close sees the latest ticks; failures are ignored.
        /// </summary>
        private void rpiChk_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                xtlTemplates.PostEditor();
                oDSTemplates.AcceptChanges();
            }
            catch (Exception)
            {

            }
        }
    }
}
