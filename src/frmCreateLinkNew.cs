/*
 * Edits one numbering template on a private copy of the caller's block rows. FillControls loads
 * the header and existing links from the database for Update and View, binds the copy to the grid
 * and fills the lists. Each change of the grid's current cell refills the side panel through
 * FillBlockSettings; bFilling stops the panel's change handlers from writing back while the code
 * itself sets the controls. Links are kept in memory in oDtLinks until OK. On OK, SaveTemplate
 * builds the engine's input tables from the header, the blocks and the dependent blocks' links,
 * and then records the saved template in the caller's list.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using MySqlConnector;
using Shared;

namespace NumberGenerator
{
    /// <summary>
    /// The numbering template editor. It receives the template's blocks (one row per block with
    /// the NGEN_TEMPLATE_DETAILS fields), lets the user set the template's code, description and
    /// module and each block's settings and links, and saves them through
    /// cNumberGenerator.ManageNumberingTemplate (0 add, 1 update). The saved template row is put
    /// into the caller's template DataSet (Tables[0], keyed by TEMPLATE_ID). The editor works on a
    /// copy of the blocks, so Cancel changes nothing; View shows everything read-only.
    /// </summary>
    public partial class frmCreateLinkNew : Form
    {
        Shared.Tools oTools;
        /// <summary>
        /// Tables[0] holds this form's copy of the block rows. The grid, the add and remove buttons
        /// and the side panel all edit this copy.
        /// </summary>
        DataSet oDsBlocks = null;
        /// <summary>
        /// With the second constructor this is the caller's own DataSet, so rows written by
        /// UpdateTemplateList reach the caller. With the first constructor it is a new DataSet that
        /// only this form sees.
        /// </summary>
        DataSet oDsTemplates = null;
        /// <summary>
        /// Holds one row per link (BLOCK_ID, DEPENDENT_BLOCK_ID). The table has no primary key, so
        /// only the check in clbDependsOn_ItemCheck keeps a pair from being added twice.
        /// </summary>
        DataTable oDtLinks = null;
        /// <summary>
        /// Holds the visible block-master rows offered in cboBlocks. It stays null in View, and
        /// FillBlockCombo then does nothing.
        /// </summary>
        DataTable oDtBlockMaster = null;
        /// <summary>
        /// Maps separator codes 0 to 5 to their display text. It is the data source of cboSeperator
        /// and the lookup for the grid's separator column.
        /// </summary>
        DataTable oDtSeperator = null;
        /// <summary>
        /// Add, Update or View. It decides whether the header is read from the database, whether
        /// the controls can be edited, and the process id (0 or 1) used when saving.
        /// </summary>
        NumberGen.DBOperation eOperation = NumberGen.DBOperation.Add;
        /// <summary>
        /// Stays -1 for a new template until a save replaces it with the TMPL_ID the engine
        /// returns.
        /// </summary>
        int iTemplateId = -1;
        /// <summary>
        /// Used as an index into the module list; -1 or any out-of-range value selects the first
        /// module.
        /// </summary>
        int iModuleId = -1;
        /// <summary>
        /// BLOCK_ID of each item of clbDependsOn, in item order.
        /// </summary>
        ArrayList alDependsOn = new ArrayList();
        /// <summary>
        /// True while code sets the separator combo or refills the side panel, so the change
        /// handlers ignore the events those assignments raise.
        /// </summary>
        bool bFilling = false;

        /// <summary>
        /// Takes no module id and no template list, so a saved template's list row goes into a
        /// DataSet the caller cannot see.
        /// </summary>
        public frmCreateLinkNew(ref Shared.Tools roTools, DataSet roDsBlocks, NumberGen.DBOperation reOperation, int riTemplateId)
        {
            InitializeComponent();
            oTools = roTools;
            // Copy() takes the schema and the rows, so grid edits, additions and deletions stay
            // inside this form.
            oDsBlocks = roDsBlocks.Copy();
            eOperation = reOperation;
            iTemplateId = riTemplateId;
            oDsTemplates = new DataSet();
        }

        public frmCreateLinkNew(ref Shared.Tools roTools, DataSet roDsBlocks, NumberGen.DBOperation reOperation, int riTemplateId, int riModuleId, ref DataSet roDsTemplates)
        {
            InitializeComponent();
            oTools = roTools;
            oDsBlocks = roDsBlocks.Copy();
            eOperation = reOperation;
            iTemplateId = riTemplateId;
            iModuleId = riModuleId;
            // Because the parameter is ref, a null list is replaced and the caller's variable
            // receives the same new DataSet that UpdateTemplateList later fills.
            if (roDsTemplates == null)
                roDsTemplates = new DataSet();
            oDsTemplates = roDsTemplates;
        }

        /// <summary>
        /// Fills the controls first, then passes the form to CWEIManager.Initialise with the
        /// assembly's module file name and the form name. Any failure is logged, a failure of the
        /// logging itself is swallowed, and the message is shown while the form stays open.
        /// </summary>
        private void frmCreateLinkNew_Load(object sender, EventArgs e)
        {
            string sErr = string.Empty;
            try
            {
                if (FillControls(ref sErr) == -1)
                    throw new Exception(sErr);

                Shared.CWEIManager oCWEIMgr = new Shared.CWEIManager(ref oTools);
                object oForm = this;
                oCWEIMgr.Initialise(Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref oForm, ref sErr);
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "frmCreateLinkNew_Load", this.Name, "NumberGenerator");
                }
                catch
                {
                }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Fills the module list, the separator list, the template's code, description, module and
        /// links (Update and View), the blocks that can be added, and binds the grid.
        /// </summary>
        private int FillControls(ref string sErr)
        {
            int iRet = -1;
            DataSet oDsTemplate = new DataSet();
            try
            {
                // The modules are listed in enum declaration order, and the list index is the
                // module id: it is read into SelectedIndex here and saved back from SelectedIndex.
                foreach (string sModule in Enum.GetNames(typeof(NucleusEnumerators.Nucleus_Objects)))
                    cboModule.Items.Add(sModule);

                DataTable oDt = oDsBlocks.Tables[0];
                // A separator below 0 and code 5 both mean no separator: the list shows 5.
                foreach (DataRow dr in oDt.Rows)
                {
                    if (dr["SEPERATOR"] == DBNull.Value || Convert.ToInt32(dr["SEPERATOR"]) < 0)
                        dr["SEPERATOR"] = 5;
                }
                // Keeps the separator normalisation from being left as pending row changes.
                oDt.AcceptChanges();

                // The separator codes of NumberGen.GetBlock_Seperator, typed like the bound column.
                oDtSeperator = new DataTable("SEPERATORS");
                // The code column is typed like the bound SEPERATOR column so that SelectedValue
                // and Rows.Find match the grid's values.
                oDtSeperator.Columns.Add("CODE", oDt.Columns["SEPERATOR"].DataType);
                oDtSeperator.Columns.Add("TEXT", typeof(string));
                NumberGen oNumberGen = new NumberGen(ref oTools);
                // A separator of " " is listed as "Space" and an empty separator as "None"; the
                // other separators are listed as their own text.
                for (int iCode = 0; iCode <= 5; iCode++)
                {
                    string sSeperator = string.Empty;
                    oNumberGen.GetBlock_Seperator(iCode, ref sSeperator);
                    if (sSeperator == " ")
                        sSeperator = "Space";
                    else if (sSeperator == string.Empty)
                        sSeperator = "None";
                    // ChangeType converts the loop's int code to the code column's type before the
                    // row is added.
                    oDtSeperator.Rows.Add(Convert.ChangeType(iCode, oDtSeperator.Columns["CODE"].DataType), sSeperator);
                }
                oDtSeperator.PrimaryKey = new DataColumn[] { oDtSeperator.Columns["CODE"] };
                // Binding the DataSource selects the first item and raises SelectedIndexChanged;
                // the flag keeps that event from writing into a block.
                bFilling = true;
                cboSeperator.DisplayMember = "TEXT";
                cboSeperator.ValueMember = "CODE";
                cboSeperator.DataSource = oDtSeperator;
                bFilling = false;

                oDtLinks = new DataTable("LINKS");
                oDtLinks.Columns.Add("BLOCK_ID", typeof(int));
                oDtLinks.Columns.Add("DEPENDENT_BLOCK_ID", typeof(int));

                // One command runs two SELECTs. The adapter puts the header in Tables[0] and the
                // links in Tables[1].
                if (eOperation != NumberGen.DBOperation.Add)
                {
                    // The command uses a clone of the Native connection, which is disposed here;
                    // the adapter opens it for the fill.
                    using (MySqlConnection oCon = oTools.Native.Clone())
                    using (MySqlCommand oCmd = new MySqlCommand("SELECT TEMPLATE_CODE, TEMPLATE_DESC, MODULE_ID FROM NGEN_TEMPLATE_MASTER WHERE TEMPLATE_ID = @TEMPLATE_ID; " +
                        "SELECT BLOCK_ID, DEPENDENT_BLOCK_ID FROM NGEN_BLOCK_LINKS WHERE TEMPLATE_ID = @TEMPLATE_ID", oCon))
                    {
                        oCmd.Parameters.AddWithValue("@TEMPLATE_ID", iTemplateId);
                        using (MySqlDataAdapter oAdapter = new MySqlDataAdapter(oCmd))
                            oAdapter.Fill(oDsTemplate);
                    }
                    // A missing header stops the load. The message comes back through sErr and
                    // Load shows it.
                    if (oDsTemplate.Tables[0].Rows.Count == 0)
                        throw new Exception("The numbering template was not found.");
                    txtCode.Text = oDsTemplate.Tables[0].Rows[0]["TEMPLATE_CODE"].ToString();
                    txtDesc.Text = oDsTemplate.Tables[0].Rows[0]["TEMPLATE_DESC"].ToString();
                    iModuleId = Convert.ToInt32(oDsTemplate.Tables[0].Rows[0]["MODULE_ID"]);
                    foreach (DataRow dr in oDsTemplate.Tables[1].Rows)
                        oDtLinks.Rows.Add(Convert.ToInt32(dr["BLOCK_ID"]), Convert.ToInt32(dr["DEPENDENT_BLOCK_ID"]));
                    oDtLinks.AcceptChanges();
                }
                // For example, an iModuleId of -1 from an Add through the first constructor
                // selects index 0.
                cboModule.SelectedIndex = (iModuleId >= 0 && iModuleId < cboModule.Items.Count) ? iModuleId : 0;

                // The grid's columns are defined in the designer, so generating columns from the
                // table is turned off.
                dgvBlocks.AutoGenerateColumns = false;
                dgvBlocks.DataSource = oDt.DefaultView;

                // View makes every field, list and button read-only or disabled, including OK, so
                // only Cancel closes the form.
                if (eOperation == NumberGen.DBOperation.View)
                {
                    txtCode.ReadOnly = true;
                    txtDesc.ReadOnly = true;
                    cboModule.Enabled = false;
                    dgvBlocks.ReadOnly = true;
                    cboSeperator.Enabled = false;
                    chkIndependent.Enabled = false;
                    cboBlocks.Enabled = false;
                    btnAddBlock.Enabled = false;
                    btnRemoveBlock.Enabled = false;
                    btnOK.Enabled = false;
                }
                else
                {
                    string[] sSelect = new string[1];
                    DataSet oDsBlockMaster = new DataSet();
                    // Hidden blocks are left out, and the list is ordered by block code.
                    sSelect[0] = "*,SELECT BLOCK_ID, BLOCK_CODE, BLOCK_DESC, BLOCK_TYPE, LENGTH, DATA_TYPE, QUERY FROM NGEN_BLOCK_MASTER WHERE IS_HIDDEN=0 ORDER BY BLOCK_CODE";
                    if (oTools.GetData(oTools.Native, sSelect, ref oDsBlockMaster, ref sErr) == -1)
                        throw new Exception(sErr);
                    oDtBlockMaster = oDsBlockMaster.Tables[0];
                    // An expression column for the list text. Code BLK1 with no description shows
                    // as "BLK1 - " because ISNULL replaces the missing description with an empty
                    // string.
                    oDtBlockMaster.Columns.Add("BLOCK_TEXT", typeof(string), "BLOCK_CODE + ' - ' + ISNULL(BLOCK_DESC, '')");
                    cboBlocks.DisplayMember = "BLOCK_TEXT";
                    cboBlocks.ValueMember = "BLOCK_ID";
                    cboBlocks.DataSource = oDtBlockMaster.DefaultView;
                    // Hides the blocks that are already in the template before the list is shown.
                    FillBlockCombo();
                }
                // Sets the panel for the grid's current row as it stands after binding.
                FillBlockSettings();
                iRet = 1;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "FillControls", this.Name, "NumberGenerator");
                }
                catch
                {
                }
                // The method returns -1, and the caller throws sErr.
                sErr = ex.Message;
            }
            return iRet;
        }

        /// <summary>
        /// Lists the block master's blocks that are not in the template yet.
        /// </summary>
        private void FillBlockCombo()
        {
            if (oDtBlockMaster == null)
                return;
            // Joins the template's block ids. For example, blocks 3 and 7 give the filter
            // "BLOCK_ID NOT IN (3,7)", and an empty template clears the filter so that every block
            // is offered.
            string sIds = string.Empty;
            foreach (DataRow dr in oDsBlocks.Tables[0].Rows)
                sIds = sIds + (sIds == string.Empty ? "" : ",") + Convert.ToInt32(dr["BLOCK_ID"]).ToString();
            oDtBlockMaster.DefaultView.RowFilter = sIds == string.Empty ? "" : "BLOCK_ID NOT IN (" + sIds + ")";
            // Selects the first remaining block, or none when every block is already used;
            // btnAddBlock_Click then finds no selected item and adds nothing.
            cboBlocks.SelectedIndex = cboBlocks.Items.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// Shows the current block's separator and independence, and lists the other blocks of the
        /// template, checked where the current block depends on them. Only a dependent block
        /// (IS_INDEPENDENT 0) can change them.
        /// </summary>
        private void FillBlockSettings()
        {
            // The flag covers the whole refill and is cleared in finally, so the early return and
            // any exception both reset it.
            bFilling = true;
            try
            {
                // The two lists are cleared and filled together, so item i of clbDependsOn always
                // matches entry i of alDependsOn.
                clbDependsOn.Items.Clear();
                alDependsOn.Clear();
                DataRow drCurrent = GetCurrentBlock();
                bool bEdit = (drCurrent != null) && (eOperation != NumberGen.DBOperation.View);
                cboSeperator.Enabled = bEdit;
                chkIndependent.Enabled = bEdit;
                // IsIndependent(null) returns true, so without a current row the list is disabled
                // either way.
                clbDependsOn.Enabled = bEdit && !IsIndependent(drCurrent);
                if (drCurrent == null)
                {
                    cboSeperator.SelectedIndex = -1;
                    chkIndependent.Checked = false;
                    return;
                }
                // Works because the SEPERATOR value has the same type as the lookup's CODE column.
                cboSeperator.SelectedValue = drCurrent["SEPERATOR"];
                chkIndependent.Checked = IsIndependent(drCurrent);
                int iBlockId = Convert.ToInt32(drCurrent["BLOCK_ID"]);
                // Lists the other blocks in POSITION order. The current block is skipped, so a
                // block cannot be linked to itself.
                foreach (DataRow dr in oDsBlocks.Tables[0].Select("", "POSITION"))
                {
                    int iDependentId = Convert.ToInt32(dr["BLOCK_ID"]);
                    if (iDependentId == iBlockId)
                        continue;
                    // An item is checked when a link row exists from the current block to that
                    // block. For example, block 4 shows block 9 checked if oDtLinks holds (4, 9).
                    bool bLinked = oDtLinks.Select("BLOCK_ID=" + iBlockId.ToString() + " AND DEPENDENT_BLOCK_ID=" + iDependentId.ToString()).Length > 0;
                    clbDependsOn.Items.Add(dr["BLOCK_CODE"].ToString(), bLinked);
                    alDependsOn.Add(iDependentId);
                }
            }
            finally
            {
                bFilling = false;
            }
        }

        /// <summary>
        /// Returns the DataRow behind the grid's current row, or null when there is no current row
        /// or the row is not backed by a DataRowView.
        /// </summary>
        private DataRow GetCurrentBlock()
        {
            if (dgvBlocks.CurrentRow == null)
                return null;
            DataRowView drv = dgvBlocks.CurrentRow.DataBoundItem as DataRowView;
            if (drv == null)
                return null;
            return drv.Row;
        }

        private bool IsIndependent(DataRow dr)
        {
            // A null row, a null value and any non-zero value all count as independent; only 0 is
            // dependent. SaveTemplate drops the links of every block this returns true for.
            return dr == null || dr["IS_INDEPENDENT"] == DBNull.Value || Convert.ToInt32(dr["IS_INDEPENDENT"]) != 0;
        }

        private void dgvBlocks_CurrentCellChanged(object sender, EventArgs e)
        {
            // Runs whenever the current cell moves, which also covers a change of the current row.
            FillBlockSettings();
        }

        /// <summary>
        /// The grid shows the separator as its character and the independence as Yes or No.
        /// </summary>
        private void dgvBlocks_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Skips header rows and empty values. A separator code that is not in the lookup keeps
            // its raw value.
            if (e.RowIndex < 0 || e.Value == null || e.Value == DBNull.Value)
                return;
            if (e.ColumnIndex == colSeperator.Index && oDtSeperator != null)
            {
                DataRow drSeperator = oDtSeperator.Rows.Find(e.Value);
                if (drSeperator != null)
                {
                    e.Value = drSeperator["TEXT"].ToString();
                    e.FormattingApplied = true;
                }
            }
            else if (e.ColumnIndex == colIndependent.Index)
            {
                // Any non-zero value shows as Yes.
                e.Value = Convert.ToInt32(e.Value) != 0 ? "Yes" : "No";
                e.FormattingApplied = true;
            }
        }

        private void cboSeperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataRow drCurrent = GetCurrentBlock();
            if (bFilling || drCurrent == null || cboSeperator.SelectedValue == null)
                return;
            // Writes the chosen code back into the block. The change is ignored while filling or
            // when nothing is selected.
            drCurrent["SEPERATOR"] = cboSeperator.SelectedValue;
        }

        private void chkIndependent_CheckedChanged(object sender, EventArgs e)
        {
            DataRow drCurrent = GetCurrentBlock();
            if (bFilling || drCurrent == null)
                return;
            // Stored as 1 or 0. Existing links stay in oDtLinks when a block is made independent;
            // SaveTemplate skips them, and they return if the block is made dependent again.
            drCurrent["IS_INDEPENDENT"] = chkIndependent.Checked ? 1 : 0;
            clbDependsOn.Enabled = !chkIndependent.Checked;
        }

        /// <summary>
        /// Start and end numbers belong to Autogenerate blocks, the dependent query to WRENCH blocks.
        /// </summary>
        private void dgvBlocks_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataRowView drv = dgvBlocks.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (drv == null)
                return;
            // The block type is compared after ToUpper, so case does not matter. Every other
            // column stays editable for every type.
            string sType = drv["BLOCK_TYPE"].ToString().ToUpper();
            if ((e.ColumnIndex == colStartNo.Index || e.ColumnIndex == colEndNo.Index) && sType != "AUTOGENERATE")
                e.Cancel = true;
            if (e.ColumnIndex == colDependentQuery.Index && sType != "WRENCH")
                e.Cancel = true;
        }

        private void dgvBlocks_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling the event replaces the grid's default error dialog with this warning box.
            MessageBox.Show(e.Exception.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// ItemCheck fires before the item's state changes, so e.NewValue gives the new state. The
        /// bFilling guard ignores the events raised while FillBlockSettings adds checked items.
        /// </summary>
        private void clbDependsOn_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (bFilling)
                return;
            DataRow drCurrent = GetCurrentBlock();
            if (drCurrent == null)
                return;
            int iBlockId = Convert.ToInt32(drCurrent["BLOCK_ID"]);
            // The item's index finds its block id. For example, checking item 2 with
            // alDependsOn[2] = 9 while block 4 is current adds (4, 9) unless it already exists,
            // and unchecking it removes every (4, 9) row.
            int iDependentId = (int)alDependsOn[e.Index];
            DataRow[] drLinks = oDtLinks.Select("BLOCK_ID=" + iBlockId.ToString() + " AND DEPENDENT_BLOCK_ID=" + iDependentId.ToString());
            if (e.NewValue == CheckState.Checked && drLinks.Length == 0)
                oDtLinks.Rows.Add(iBlockId, iDependentId);
            else if (e.NewValue != CheckState.Checked)
            {
                foreach (DataRow dr in drLinks)
                    oDtLinks.Rows.Remove(dr);
            }
        }

        /// <summary>
        /// Adds the block chosen in the block list at the end of the template, independent and
        /// with the same defaults the block master gives.
        /// </summary>
        private void btnAddBlock_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView drvBlock = cboBlocks.SelectedItem as DataRowView;
                if (drvBlock == null)
                    return;
                DataTable oDt = oDsBlocks.Tables[0];
                // MAX returns DBNull on an empty table, so the first block gets POSITION 1. With
                // positions 1 to 3 the new block gets 4. DISPLAY_ORDER is worked out the same way
                // below.
                object oMax = oDt.Compute("MAX(POSITION)", "");
                int iPosition = (oMax == DBNull.Value ? 0 : Convert.ToInt32(oMax)) + 1;
                oMax = oDt.Compute("MAX(DISPLAY_ORDER)", "");
                int iDisplayOrder = (oMax == DBNull.Value ? 0 : Convert.ToInt32(oMax)) + 1;

                DataRow dr = oDt.NewRow();
                // Copies every block-master column that the block table also has, such as BLOCK_ID
                // and BLOCK_CODE, from the chosen item.
                foreach (DataColumn oCol in oDtBlockMaster.Columns)
                {
                    if (oDt.Columns.Contains(oCol.ColumnName))
                        dr[oCol.ColumnName] = drvBlock[oCol.ColumnName];
                }
                dr["POSITION"] = iPosition;
                dr["DISPLAY_ORDER"] = iDisplayOrder;
                dr["IS_INDEPENDENT"] = 1;
                dr["START_NO"] = 0;
                dr["END_NO"] = 0;
                dr["NEXT_NO"] = 0;
                dr["SEPERATOR"] = 0;
                // The block master's QUERY becomes the new block's DEPENDENT_QUERY.
                dr["DEPENDENT_QUERY"] = drvBlock["QUERY"];
                dr["MAPPING_FIELD"] = "";
                dr["REVERSE_MAPPING_FIELD"] = "";
                // blkSelect is set only when the block table has that column.
                if (oDt.Columns.Contains("blkSelect"))
                    dr["blkSelect"] = 0;
                oDt.Rows.Add(dr);
                // Keeps the block table free of pending changes; the refreshes that follow drop
                // the added block from the list and refill the panel.
                oDt.AcceptChanges();
                FillBlockCombo();
                FillBlockSettings();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "btnAddBlock_Click", this.Name, "NumberGenerator");
                }
                catch
                {
                }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Removes the current block and every link to or from it.
        /// </summary>
        private void btnRemoveBlock_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow drCurrent = GetCurrentBlock();
                if (drCurrent == null)
                    return;
                // Removes the links in both directions first, so no link in oDtLinks is left
                // pointing at a block that no longer exists.
                int iBlockId = Convert.ToInt32(drCurrent["BLOCK_ID"]);
                foreach (DataRow dr in oDtLinks.Select("BLOCK_ID=" + iBlockId.ToString() + " OR DEPENDENT_BLOCK_ID=" + iBlockId.ToString()))
                    oDtLinks.Rows.Remove(dr);
                // Delete followed by AcceptChanges removes the row from the table for good. The
                // remaining blocks keep their POSITION values.
                drCurrent.Delete();
                oDsBlocks.Tables[0].AcceptChanges();
                FillBlockCombo();
                FillBlockSettings();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "btnRemoveBlock_Click", this.Name, "NumberGenerator");
                }
                catch
                {
                }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string sErr = string.Empty;
            // A wait cursor is shown during the save. On failure the message is shown and the form
            // stays open; on success it closes with OK.
            Cursor.Current = Cursors.WaitCursor;
            int iRet = SaveTemplate(ref sErr);
            Cursor.Current = Cursors.Default;
            if (iRet == -1)
            {
                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Checks the entries, saves the template through ManageNumberingTemplate (0 add, 1 update)
        /// and puts the saved row into the caller's template DataSet. 1 / -1 with sErr.
        /// </summary>
        private int SaveTemplate(ref string sErr)
        {
            int iRet = -1;
            int iProcessId = -1;
            DataSet oDsInput = null;
            DataRow drInput = null;
            Nucleus_GateWay.cNumberGenerator oCNumberGenerator = null;
            try
            {
                // Commits a grid cell that is still being edited into its row before any value is
                // read.
                dgvBlocks.EndEdit();
                // Code and description are required. Focus moves to the first empty box, and the
                // method returns -1 with a message.
                if (txtCode.Text.Trim() == string.Empty)
                {
                    sErr = "Enter the template code.";
                    txtCode.Focus();
                    return iRet;
                }
                if (txtDesc.Text.Trim() == string.Empty)
                {
                    sErr = "Enter the template description.";
                    txtDesc.Focus();
                    return iRet;
                }
                DataTable oDt = oDsBlocks.Tables[0];

                // Add sends 0 and Update sends 1; View cannot get here because OK is disabled.
                iProcessId = (eOperation == NumberGen.DBOperation.Add) ? 0 : 1;
                oCNumberGenerator = new Nucleus_GateWay.cNumberGenerator(ref oTools);
                // The schema call supplies the empty INPUT_MAIN, INPUT_TEMPLATE_DETAILS and
                // INPUT_BLOCK_LINKS tables filled below.
                if (oCNumberGenerator.GetSchemaManageNumberingTemplate(iProcessId, ref oDsInput, ref sErr) != NucleusEnumerators.ReturnCode_Nucleus.SUCCESS)
                    return iRet;

                drInput = oDsInput.Tables["INPUT_MAIN"].NewRow();
                drInput["PROCESS_ID"] = 1;
                // For an Add the id is still -1. The module goes as its list index.
                drInput["TMPL_ID"] = iTemplateId;
                drInput["TEMPLATE_CODE"] = txtCode.Text.Trim();
                drInput["TEMPLATE_DESC"] = txtDesc.Text.Trim();
                drInput["MODULE_ID"] = cboModule.SelectedIndex;
                oDsInput.Tables["INPUT_MAIN"].Rows.Add(drInput);

                // Each detail row takes the columns the engine asks for from the block's row.
                DataTable oDtDetails = oDsInput.Tables["INPUT_TEMPLATE_DETAILS"];
                // Blocks are sent in POSITION order. Engine columns that the block row lacks keep
                // their default values.
                foreach (DataRow dr in oDt.Select("", "POSITION"))
                {
                    drInput = oDtDetails.NewRow();
                    foreach (DataColumn oCol in oDtDetails.Columns)
                    {
                        if (oCol.ColumnName == "PROCESS_ID")
                            drInput[oCol] = 1;
                        else if (oCol.ColumnName == "TEMPLATE_ID")
                            drInput[oCol] = iTemplateId;
                        else if (oDt.Columns.Contains(oCol.ColumnName))
                            drInput[oCol] = dr[oCol.ColumnName];
                    }
                    oDtDetails.Rows.Add(drInput);
                }

                // Only a dependent block keeps the blocks it depends on.
                DataTable oDtInputLinks = oDsInput.Tables["INPUT_BLOCK_LINKS"];
                foreach (DataRow drLink in oDtLinks.Rows)
                {
                    // Links whose block is no longer in the template are dropped along with the
                    // links of independent blocks. For example, (4, 9) is skipped when block 4 has
                    // IS_INDEPENDENT 1.
                    DataRow[] drBlock = oDt.Select("BLOCK_ID=" + drLink["BLOCK_ID"].ToString());
                    if (drBlock.Length == 0 || IsIndependent(drBlock[0]))
                        continue;
                    drInput = oDtInputLinks.NewRow();
                    if (oDtInputLinks.Columns.Contains("PROCESS_ID"))
                        drInput["PROCESS_ID"] = 1;
                    drInput["BLOCK_ID"] = drLink["BLOCK_ID"];
                    drInput["DEPENDENT_BLOCK_ID"] = drLink["DEPENDENT_BLOCK_ID"];
                    oDtInputLinks.Rows.Add(drInput);
                }
                oDsInput.AcceptChanges();

                // When this call does not return SUCCESS, the method returns -1 with the engine's
                // sErr and the caller's list is left unchanged.
                if (oCNumberGenerator.ManageNumberingTemplate(iProcessId, ref oDsInput, ref sErr) != NucleusEnumerators.ReturnCode_Nucleus.SUCCESS)
                    return iRet;
                // The engine writes the template id back into INPUT_MAIN. For an Add this is the
                // new id used for the list row.
                iTemplateId = Convert.ToInt32(oDsInput.Tables["INPUT_MAIN"].Rows[0]["TMPL_ID"]);

                UpdateTemplateList(oDt.Rows.Count);
                iRet = 1;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "SaveTemplate", this.Name, "NumberGenerator");
                }
                catch
                {
                }
                sErr = ex.Message;
            }
            return iRet;
        }

        /// <summary>
        /// Adds or changes the saved template's row in the caller's template DataSet (Tables[0]).
        /// </summary>
        private void UpdateTemplateList(int iNoOfBlocks)
        {
            // An empty caller list gets a table keyed by TEMPLATE_ID with four columns.
            // NO_OF_BLOCKS is not among them, so SetValue skips it in that table.
            if (oDsTemplates.Tables.Count == 0)
            {
                DataTable oDtNew = oDsTemplates.Tables.Add();
                oDtNew.Columns.Add("TEMPLATE_ID", typeof(int));
                oDtNew.Columns.Add("TEMPLATE_CODE", typeof(string));
                oDtNew.Columns.Add("TEMPLATE_DESC", typeof(string));
                oDtNew.Columns.Add("MODULE_ID", typeof(int));
                oDtNew.PrimaryKey = new DataColumn[] { oDtNew.Columns["TEMPLATE_ID"] };
            }
            DataTable oDtList = oDsTemplates.Tables[0];
            // A row found with this id is updated in place; otherwise a new row is filled and
            // appended.
            DataRow[] drFound = oDtList.Select("TEMPLATE_ID=" + iTemplateId.ToString());
            DataRow drTemplate = drFound.Length > 0 ? drFound[0] : oDtList.NewRow();
            SetValue(drTemplate, "TEMPLATE_ID", iTemplateId);
            SetValue(drTemplate, "TEMPLATE_CODE", txtCode.Text.Trim());
            SetValue(drTemplate, "TEMPLATE_DESC", txtDesc.Text.Trim());
            SetValue(drTemplate, "MODULE_ID", cboModule.SelectedIndex);
            SetValue(drTemplate, "NO_OF_BLOCKS", iNoOfBlocks);
            if (drFound.Length == 0)
                oDtList.Rows.Add(drTemplate);
        }

        private void SetValue(DataRow dr, string sColumn, object oValue)
        {
            // Writes only when the column exists, is not an expression column and is not
            // read-only; in every other case the value is silently skipped.
            if (dr.Table.Columns.Contains(sColumn) && dr.Table.Columns[sColumn].Expression == string.Empty && !dr.Table.Columns[sColumn].ReadOnly)
                dr[sColumn] = oValue;
        }
    }
}
