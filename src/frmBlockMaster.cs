/*
 * Shows the non-hidden rows of NGEN_BLOCK_MASTER in a tree list and lets the user tick rows
 * through the integer blkSelect column, then add, edit, delete or bundle the ticked blocks into a
 * new template. The dataset oDsBlockDetails is shared state: FillGrid and SearchBlocks reload it
 * from the database, FilterData narrows its default view in memory, and the add and edit dialogs
 * receive it as BlockDetails. Each add, edit, remove and template action first asks CSecurity for
 * the right access and stops only when access is refused with an error text. The Shared.Tools
 * passed to a constructor must be set before Load runs, because Load and most handlers call
 * through oTools.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using System.Windows.Forms;

using Shared;
using Search;
using static NumberGenerator.NumberGen;
using WMsg;
using WSecurity;
using DevExpress.XtraTreeList.Nodes;

namespace NumberGenerator
{
    /// <summary>
    /// Toolbar form over one tree list; the toolbar buttons act on rows whose blkSelect value is 1,
    /// not on the focused row.
    /// </summary>
    public class frmBlockMaster : System.Windows.Forms.Form
    {
        #region DataMembers
        /// <summary>
        /// Set only by the constructors that take roTools; the parameterless constructor leaves it
        /// null, and Load and the handlers dereference it.
        /// </summary>
        Shared.Tools oTools;
        WSecurity.Tools oSecurity;
        /// <summary>
        /// Table 0 holds the block rows plus a leading blkSelect column that starts at 0 for every
        /// row; FillGrid and SearchBlocks give it BLOCK_ID as primary key so tsmRemove_Click can
        /// use Rows.Find.
        /// </summary>
        DataSet oDsBlockDetails = new DataSet();
        frmBlockDetails oBlockDetails;
        frmTemplateMaster oTemplateMaster;
        /// <summary>
        /// Built in Load to fill the look-for combo with saved searches, and rebuilt in
        /// SearchBlocks to save the text just searched.
        /// </summary>
        CommomSearch oCommenSearch;
        string ssFrom;
        #endregion

        #region constructor

        /// <summary>
        /// Only builds the controls; oTools and oSecurity stay null with this constructor.
        /// </summary>
        public frmBlockMaster()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the caller's Tools reference and builds the security helper from that same
        /// reference; any exception here is swallowed.
        /// </summary>
        public frmBlockMaster(ref Shared.Tools roTools)
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                oTools = roTools;
                oSecurity = new WSecurity.Tools(ref roTools);
            }
            catch
            {
            }

        }
        /// <summary>
        /// The comparison is exact and case-sensitive: only "Classic" shows toolStripButton4, whose
        /// click closes the form; any other value, null included, hides it.
        /// </summary>
        public frmBlockMaster(string sView,ref Shared.Tools roTools)
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                oTools = roTools;
                oSecurity = new WSecurity.Tools(ref roTools);
                if (sView == "Classic") toolStripButton4.Visible = true;
                else toolStripButton4.Visible = false;
            }
            catch
            {
            }

        }

        #endregion

        #region generated code
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsmAdd;
        private System.Windows.Forms.ToolStripButton tsmRemove;
        private System.Windows.Forms.ToolStripButton tsmProperties;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripButton tsmCreateTemplate;
        /// <summary>
        /// Bound to the default view of oDsBlockDetails table 0, so a RowFilter set by FilterData
        /// changes which nodes show.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList xtlBlockDetails;        
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcBlockID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcBlkSelect;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcBlockCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcBlockDesc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcBlktype;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcBLK_LENGTH;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcDATA_TYPE;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcDEFAULT_VALUE;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcQUERY;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcDATE_FORMAT;
        /// <summary>
        /// Check editor for the blkSelect column; the designer maps checked to 1 and unchecked to 0
        /// so the column stays an integer that Select("blkSelect=1") can test.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rpiSelect;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox tsbCmbLookFor;
        /// <summary>
        /// Field selector; each item's text ends with the qualified column name that SearchBlocks
        /// and FilterData read back out of it.
        /// </summary>
        private ToolStripComboBox tsbCmbStatus;
        private ToolStripButton btnSearch;
        private ToolStripButton tsmRefresh;
        private ToolStripButton btnHelp;
        private System.ComponentModel.IContainer components = null;
        #endregion


        #region Security Access
      /// <summary>
      /// Created by the first toolbar action that needs an access check and reused by later ones.
      /// </summary>
      CSecurity oCSecurity = null;
       /// <summary>
       /// Result of the latest access check; each handler resets it to false before asking again.
       /// </summary>
       bool bSecurity = false;
       #endregion

        /// <summary>
        /// Runs in a fixed order: status message, visual styling, grid fill, then the search combos
        /// and manager setup. If FillGrid returns -1 the search setup is skipped and its error text
        /// is shown.
        /// </summary>
        private void frmBlockMaster_Load(object sender, System.EventArgs e)
        {
            string sError = string.Empty;
            int iRet = -1;

            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                oTools.Msg("Reading Block details...");
                WidowsXP.XPVisualize(this);
                // FillGrid reports failure through -1 and the text it writes into sError, which
                // CloseFn then shows.
                iRet = FillGrid(ref sError);
                if (iRet == -1)
                    goto CloseFn;
                oCommenSearch = new Search.CommomSearch(ref oTools);
                // Loads the saved search texts for this module into the look-for combo before the
                // field list is filled.
                oCommenSearch.FillSearchCombo(tsbCmbLookFor, Search.CommomSearch.SearhModule.NUMBERGENBLOCKMASTER);
                this.FillSearchCriteria();

                {
                    Shared.CWEIManager oNCManager = null;
                    object oInstance = null;
                    oNCManager = new Shared.CWEIManager(ref oTools);
                    oInstance = this;
                    string sMessage = string.Empty;
                    // Passes this form as an object, together with the running module's file name
                    // and the form's Name; any result other than 1 is ignored and the form keeps
                    // loading.
                    if (oNCManager.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref oInstance, ref sMessage) != 1)
                    {
                    }
                }
            }
            catch (System.Exception err)
            {
                sError = err.Message;
            }
        // Shows a message only when sError is non-empty, whether it came from FillGrid or from a
        // caught exception.
        CloseFn:
            if (sError != "")
                System.Windows.Forms.MessageBox.Show(sError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Opens the block dialog in Add mode with block id 0 after an Add access check on object
        /// 44, then focuses the last root node once the dialog closes.
        /// </summary>
        private void tsmAdd_Click(object sender, System.EventArgs e)
        {
            Int32 iBlockId = 0;
            try
            {
                int iRet = -1;
                string sError = string.Empty;

                {
                    if (oCSecurity == null)
                        oCSecurity = new CSecurity(ref oTools);
                    bSecurity = false;
                    // Refusal stops the action only when it comes with error text; a false result
                    // with empty sError lets the dialog open anyway.
                    bSecurity = oCSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.NumberGenerator, 44, oTools.LoginName, CSecurity.SecurityAccess.Add, ref sError);
                    if ((bSecurity == false) && (sError != string.Empty))
                    {
                        MessageBox.Show(sError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                frmBlockDetails oForm = new frmBlockDetails(frmBlockDetails.DisplyStyle.ReadWrite, ref oTools, iBlockId, NumberGen.DBOperation.Add);
                oForm.StartPosition = FormStartPosition.CenterScreen;
                // The dialog gets the same dataset the grid is bound to, not a copy made here.
                oForm.BlockDetails = oDsBlockDetails;
                oForm.ShowDialog();
                // Focus and scroll move to the last root node in the list's current order after
                // the dialog closes.
                xtlBlockDetails.FocusedNode = xtlBlockDetails.Nodes.LastNode;
                xtlBlockDetails.MakeNodeVisible(xtlBlockDetails.Nodes.LastNode);
                oForm.Dispose();
            }
            catch (Exception exc)
            {
                // Logging sits in its own try so that a failure to log cannot hide the original
                // message shown next.
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "NumberGenerator");
                }
                catch { }
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Builds a template draft from the ticked blocks and opens frmCreateLinkNew in Add mode
        /// with it. An empty list exits silently, an access refusal on object 45 shows a warning,
        /// and no ticked rows shows message M_2833.
        /// </summary>
        private void tsmCreateTemplate_Click(object sender, System.EventArgs e)
        {
            DataSet dsTemp = new DataSet();
            int iPosition = 1;
            int iRet = -1;
            try
            {

                if (xtlBlockDetails.Nodes.Count == 0)
                    goto CloseFn;

                 {
                    int iOpRet = -1;
                    string sSecModErr = string.Empty;
                    if (oCSecurity == null)
                        oCSecurity = new CSecurity(ref oTools);
                    bSecurity = false;
                    bSecurity = oCSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.NumberGenerator, 45, oTools.LoginName, CSecurity.SecurityAccess.Add, ref sSecModErr);
                    if ((bSecurity == false) && (sSecModErr != string.Empty))
                    {
                        MessageBox.Show(sSecModErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // Clone copies only the schema, so the draft table starts empty with the same
                // columns as the grid table.
                dsTemp.Tables.Add(oDsBlockDetails.Tables[0].Clone());
                // Only rows whose blkSelect was committed as 1 are picked;
                // rpiSelect_CheckStateChanged is what writes that value.
                DataRow[] dr = oDsBlockDetails.Tables[0].Select("blkSelect=1");
                if (dr.Length == 0)
                {
                    System.Windows.Forms.MessageBox.Show(MsgManager.GetMessage("M_2833"), oTools.ApplicationName,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    goto CloseFn;
                }

                // ImportRow copies values and row state; the following AcceptChanges marks every
                // imported row unchanged before the columns are reshaped.
                foreach (DataRow dr1 in dr)
                    dsTemp.Tables[0].ImportRow(dr1);
                dsTemp.AcceptChanges();
                // DEFAULT_VALUE and DATE_FORMAT are dropped from the draft, and ten template
                // columns are added with DBNull values until the loop below fills them.
                dsTemp.Tables[0].Columns.Remove("DEFAULT_VALUE");
                dsTemp.Tables[0].Columns.Remove("DATE_FORMAT");
                dsTemp.Tables[0].AcceptChanges();
                dsTemp.Tables[0].Columns.Add("POSITION", typeof(int));
                dsTemp.Tables[0].Columns.Add("DISPLAY_ORDER", typeof(int));
                dsTemp.Tables[0].Columns.Add("IS_INDEPENDENT", typeof(int));
                dsTemp.Tables[0].Columns.Add("START_NO", typeof(long));
                dsTemp.Tables[0].Columns.Add("END_NO", typeof(long));
                dsTemp.Tables[0].Columns.Add("SEPERATOR", typeof(int));
                dsTemp.Tables[0].Columns.Add("DEPENDENT_QUERY", typeof(string));
                dsTemp.Tables[0].Columns.Add("MAPPING_FIELD", typeof(string));
                dsTemp.Tables[0].Columns.Add("REVERSE_MAPPING_FIELD", typeof(string));
                dsTemp.Tables[0].Columns.Add("NEXT_NO", typeof(long));
                dsTemp.Tables[0].AcceptChanges();


                // Rows are numbered in the order Select returned them: three ticked blocks get
                // POSITION and DISPLAY_ORDER 1, 2 and 3, IS_INDEPENDENT 1 and zero numbers.
                // DEPENDENT_QUERY is blanked and then overwritten with QUERY, while
                // REVERSE_MAPPING_FIELD stays DBNull.
                foreach (DataRow dr1 in dsTemp.Tables[0].Rows)
                {
                    dr1["POSITION"] = iPosition;
                    dr1["DISPLAY_ORDER"] = iPosition;
                    dr1["IS_INDEPENDENT"] = 1;
                    dr1["START_NO"] = 0;
                    dr1["END_NO"] = 0;
                    dr1["SEPERATOR"] = 0;
                    dr1["DEPENDENT_QUERY"] = "";
                    dr1["MAPPING_FIELD"] = "";
                    dr1["NEXT_NO"] = 0;
                    dr1["DEPENDENT_QUERY"] = dr1["QUERY"];
                    dr1.AcceptChanges();
                    iPosition = iPosition + 1;
                }
                dsTemp.AcceptChanges();

                // iRet is still -1 here and is passed as it stands.
                frmCreateLinkNew oForm = new frmCreateLinkNew(ref oTools, dsTemp, DBOperation.Add, iRet);
                oForm.StartPosition = FormStartPosition.CenterScreen;
                oForm.ShowDialog();
                oForm.Dispose();
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "NumberGenerator");
                }
                catch { }
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        CloseFn:
            ;
        }
        /// <summary>
        /// Edits exactly one ticked block after an Update access check on object 44. If the block
        /// already appears in NGEN_TEMPLATE_DETAILS the dialog opens in View mode; otherwise it
        /// opens in Update mode.
        /// </summary>
        private void tsmProperties_Click(object sender, System.EventArgs e)
        {
            int iRet = -1;
            int iCount = 0;
            string[] sSelect = new string[1];
            DataSet dsTemplate = new DataSet();
            string sError = string.Empty;
            int iBlockIDProp = -1;
            // The wait cursor is set before the try so that every path, the early return included,
            // leaves through here; only the CloseFn paths reset it.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                if (xtlBlockDetails.Nodes.Count == 0)
                    goto CloseFn;
                int iOpRet = -1;
                string sSecModErr = string.Empty;
                if (oCSecurity == null)
                    oCSecurity = new CSecurity(ref oTools);
                bSecurity = false;
                bSecurity = oCSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.NumberGenerator, 44, oTools.LoginName, CSecurity.SecurityAccess.Update, ref sSecModErr);
                if ((bSecurity == false) && (sSecModErr != string.Empty))
                {
                    MessageBox.Show(sSecModErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Counts ticked rows and keeps the id of the last one found; for example ticks on
                // ids 3 and 8 give iCount 2 and iBlockIDProp 8.
                foreach (DataRow dr in oDsBlockDetails.Tables[0].Rows)
                {
                    // A blkSelect or BLOCK_ID that is DBNull becomes an empty string here,
                    // Convert.ToInt32 throws, and the catch below reports it.
                    if (Convert.ToInt32(dr["blkSelect"].ToString()) == 1)
                    {
                        iCount = iCount + 1;
                        iBlockIDProp = Convert.ToInt32(dr["BLOCK_ID"].ToString());
                    }
                }
                // Zero ticked rows and more than one both show message M_3239 and open nothing.
                if (iCount > 1 || iCount == 0)
                {
                    System.Windows.Forms.MessageBox.Show(MsgManager.GetMessage("M_3239"), oTools.ApplicationName,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    goto CloseFn;
                }

                // An id of 0 or below opens no dialog at all.
                if (iBlockIDProp > 0)
                {
                    sSelect[0] = "*, SELECT * FROM NGEN_TEMPLATE_DETAILS WHERE BLOCK_ID = " + iBlockIDProp.ToString();
                    iRet = oTools.GetData(oTools.Native, sSelect, ref dsTemplate, ref sError);
                    // Any template row referencing the block switches to View mode. If the query
                    // fails or finds nothing, control falls through to the Update-mode dialog
                    // below.
                    if (iRet == 1)
                    {
                        if (dsTemplate != null)
                            if (dsTemplate.Tables.Count > 0 && dsTemplate.Tables[0].Rows.Count > 0)
                            {
                                frmBlockDetails oForm =
                                    new frmBlockDetails(frmBlockDetails.DisplyStyle.ReadWrite, ref oTools, iBlockIDProp, NumberGen.DBOperation.View);
                                oForm.BlockDetails = oDsBlockDetails;
                                oForm.StartPosition = FormStartPosition.CenterScreen;
                                oForm.ShowDialog();
                                oForm.Dispose();
                                DisplayBlockDetails();
                                goto CloseFn;
                            }
                    }


                    // Reached when the block has no template rows or the lookup did not return 1.
                    frmBlockDetails oForm1 = new frmBlockDetails(frmBlockDetails.DisplyStyle.ReadWrite, ref oTools, iBlockIDProp, NumberGen.DBOperation.Update);
                    oForm1.BlockDetails = oDsBlockDetails;
                    oForm1.StartPosition = FormStartPosition.CenterScreen;
                    oForm1.ShowDialog();
                    oForm1.Dispose();
                }
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "NumberGenerator");
                }
                catch { }
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        CloseFn:
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        private void toolStripButton4_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Moves focus and scrolling to the first node of the selection whenever a node gains
        /// focus.
        /// </summary>
        private void xtlBlockDetails_AfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            if (xtlBlockDetails.Selection[0] != null)
            {
                xtlBlockDetails.FocusedNode = xtlBlockDetails.Selection[0];
                xtlBlockDetails.MakeNodeVisible(xtlBlockDetails.Selection[0]);
            }
        }
        /// <summary>
        /// Flips blkSelect on the first selected node between 1 and 0 from code. Any nonzero stored
        /// value counts as ticked and becomes 0.
        /// </summary>
        private void rpiSelect_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (xtlBlockDetails.Selection.Count > 0)
                {
                    xtlBlockDetails.Selection[0]["blkSelect"] = ((Convert.ToInt32(xtlBlockDetails.Selection[0]["blkSelect"]) == 1) ? 0 : 1);
                    // Commits the edit to the bound data row, which is what the
                    // Select("blkSelect=1") calls in the other handlers read.
                    xtlBlockDetails.EndCurrentEdit();
                }
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "", this.Name, "NumberGenerator");
                }
                catch { }
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Deletes ticked blocks that no template uses. Each ticked id gets one template lookup;
        /// ids found in a template are dropped from arBlockNo and the rest go into one DELETE, then
        /// leave the local table. For example with ticks 5, 7 and 9, where only 7 is used, the
        /// statement is DELETE FROM NGEN_BLOCK_MASTER WHERE BLOCK_ID =5 OR BLOCK_ID =9.
        /// </summary>
        private void tsmRemove_Click(object sender, System.EventArgs e)
        {
            int iRet = -1;
            int iCount = 0;
            int iBlockId = -1;
            int iTemplateIndex = -1;
            string sDeletePath = string.Empty;
            string sError = string.Empty;
            DataSet dsTemp = new DataSet();
            ArrayList arBlockDel = new ArrayList();
            ArrayList arBlockDelSQl = new ArrayList();
            ArrayList arBlockNo = new ArrayList();
            string s = string.Empty;
            try
            {
                if (xtlBlockDetails.Nodes.Count == 0)
                    goto CloseFn;
                int iOpRet = -1;
                string sSecModErr = string.Empty;
                if (oCSecurity == null)
                    oCSecurity = new CSecurity(ref oTools);
                bSecurity = false;
                // A Delete access check on object 44 runs before any row is read; a refusal with
                // text stops here.
                bSecurity = oCSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.NumberGenerator, 44, oTools.LoginName, CSecurity.SecurityAccess.Delete, ref sSecModErr);
                if ((bSecurity == false) && (sSecModErr != string.Empty))
                {
                    MessageBox.Show(sSecModErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (oDsBlockDetails.Tables.Count == 0 || oDsBlockDetails.Tables[0].Rows.Count == 0)
                    goto CloseFn;
                // Builds three lists in step: one template query per id, the ids as boxed Int32,
                // and s, a comma list such as "5,7,9" that ShowErrorDetails puts into an IN
                // clause.
                DataRow[] drSelect = oDsBlockDetails.Tables[0].Select("blkSelect =1");
                foreach (DataRow dr in drSelect)
                {
                    iCount = iCount + 1;
                    iBlockId = Convert.ToInt32(dr["BLOCK_ID"].ToString());
                    sDeletePath = "*, SELECT * FROM NGEN_TEMPLATE_DETAILS WHERE BLOCK_ID = " + iBlockId.ToString();
                    arBlockDel.Add(sDeletePath);
                    arBlockNo.Add(iBlockId);
                    if (s != "")
                    {
                        s = s + ",";
                    }
                    s = s + iBlockId.ToString();
                }

                if (arBlockDel.Count > 0)
                {
                    // The confirmation defaults to No, and any answer other than Yes leaves
                    // without touching the database.
                    if (MessageBox.Show(MsgManager.GetMessage("M_328"), oTools.ApplicationName,
                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question,
                                        System.Windows.Forms.MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        goto CloseFn;
                    }
                    string[] sDelPath = new string[arBlockDel.Count];
                    arBlockDel.CopyTo(sDelPath);


                    // All lookups go in one GetData call; if it does not return 1, nothing is
                    // deleted and no message is shown.
                    iRet = oTools.GetData(oTools.Native, sDelPath, ref dsTemp, ref sError);

                    if (iRet == 1)
                    {
                        // Each non-empty table means its block is referenced. Because arBlockNo
                        // holds boxed Int32 values, ArrayList.Remove with an int finds the entry
                        // by value.
                        foreach (DataTable table in dsTemp.Tables)
                        {
                            if (table.Rows.Count > 0)
                            {
                                arBlockNo.Remove(Convert.ToInt32(table.Rows[0]["BLOCK_ID"].ToString()));
                            }
                        }
                        // When at least one id survives, only the unused blocks are deleted, and
                        // the success message M_415 gives no sign that any used blocks were
                        // skipped.
                        if (arBlockNo.Count > 0)
                        {
                            int iInt = -1;
                            string sBlockNo = string.Empty;
                            int[] iBlockNumber = new int[arBlockNo.Count];
                            // CopyTo into int[] works because every element was added as an Int32.
                            arBlockNo.CopyTo(iBlockNumber);

                            // Joins the ids with OR: the first gives "BLOCK_ID =5" and each later
                            // one appends " OR BLOCK_ID =9".
                            for (iInt = 0; iInt < arBlockNo.Count; iInt++)
                            {
                                if (sBlockNo.ToString() == "")
                                    sBlockNo = "BLOCK_ID =" + iBlockNumber[iInt].ToString();
                                else
                                    sBlockNo = sBlockNo + " OR BLOCK_ID =" + iBlockNumber[iInt].ToString();
                            }
                            string[] sUpdate = new string[1];
                            string[] sError1 = new string[1];
                            sUpdate[0] = "DELETE FROM NGEN_BLOCK_MASTER WHERE " + sBlockNo;
                            iRet = oTools.ExecuteSQL(oTools.Native, sUpdate, ref sError1, ref sError);
                            // A failed DELETE shows sError and leaves the local table untouched,
                            // so the grid still lists those blocks.
                            if (iRet != 1)
                            {
                                MessageBox.Show(sError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                goto CloseFn;
                            }

                            for (iInt = 0; iInt < arBlockNo.Count; iInt++)
                            {
                                // Rows.Find needs the BLOCK_ID primary key set by FillGrid or
                                // SearchBlocks.
                                DataRow drD = oDsBlockDetails.Tables[0].Rows.Find(Convert.ToInt32(iBlockNumber[iInt].ToString()));
                                drD.Delete();
                                // AcceptChanges after Delete removes the row from the table at
                                // once, which takes it out of the view bound to the grid.
                                oDsBlockDetails.AcceptChanges();
                            }
                            MessageBox.Show(MsgManager.GetMessage("M_415"), oTools.ApplicationName,
                                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        }
                        else
                        {
                            // Reached only when every ticked block is used by a template; it
                            // offers the list of those templates.
                            ShowErrorDetails(s);
                        }
                    }
                }
                else
                {
                    // No ticked rows at all shows message M_2832.
                    System.Windows.Forms.MessageBox.Show(MsgManager.GetMessage("M_2832"), oTools.ApplicationName,
                         System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    goto CloseFn;
                }
            }
            catch (System.Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        CloseFn:
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// Asks, defaulting to No, whether to list the templates that use the given comma-separated
        /// block ids, then shows distinct template ids, codes and descriptions in frmHelpGrid. A
        /// failed or empty query is thrown as an exception and shown as a warning.
        /// </summary>
        private void ShowErrorDetails(string sBlockID)
        {
            string sError = string.Empty;
            string[] sSelect = new string[1];
            int iRet = -1;

            try
            {
                // The question text comes from message M_56 passed through oTools.GetMessage with
                // the number shown; a No answer returns without querying.
                DialogResult dr = System.Windows.Forms.MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_56"), 2100204, false), oTools.ApplicationName,
                                                                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question
                                                                    ,System.Windows.Forms.MessageBoxDefaultButton.Button2);

                if (dr == DialogResult.Yes)
                {
                    DataSet dsHelp = new DataSet();
                    sSelect[0] = "*, SELECT DISTINCT TD.TEMPLATE_ID,TM.TEMPLATE_CODE,TM.TEMPLATE_DESC FROM NGEN_TEMPLATE_DETAILS TD ,NGEN_TEMPLATE_MASTER TM "
                    + " WHERE TD.TEMPLATE_ID=TM.TEMPLATE_ID and TD.BLOCK_ID in( " + sBlockID + ")";
                    iRet = oTools.GetData(oTools.Native, sSelect, ref dsHelp, ref sError);
                    if (iRet == -1)
                    {
                        throw new Exception("Failed to retrieve the details.");
                    }
                    if (dsHelp == null || dsHelp.Tables.Count <= 0 || !(dsHelp.Tables[0].Rows.Count > 0))
                    {
                        throw new Exception("Failed to retrieve the details.");
                    }
                    // Renames the two visible columns into display captions; TEMPLATE_ID keeps its
                    // name because it is passed to frmHelpGrid as the key column.
                    dsHelp.Tables[0].Columns["TEMPLATE_CODE"].ColumnName = "Template Code";
                    dsHelp.Tables[0].Columns["TEMPLATE_DESC"].ColumnName = "Template Description";
                    dsHelp.AcceptChanges();
                    frmHelpGrid dg = new frmHelpGrid("The Block is used in the following Template(s).", dsHelp, "TEMPLATE_ID");
                    dg.ShowDialog(this);
                    dg.Dispose();
                    return;
                }
            }
            catch (System.Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void DisplayBlockDetails()
        {
        }
        /// <summary>
        /// Loads every non-hidden block ordered by BLOCK_CODE and binds the grid to it; returns 1
        /// on success, or -1 with the reason in sFillErr. The constant 0 AS blkSelect makes every
        /// reloaded row start unticked.
        /// </summary>
        private int FillGrid(ref string sFillErr)
        {
            string[] sSelect = new string[1];
            string sError = "";
            int iRet = -1;
            int iReturn = -1;
            try
            {
                sSelect[0] = "*,Select 0 as blkSelect,BLOCK_ID,BLOCK_CODE,BLOCK_DESC,BLOCK_TYPE,LENGTH,DATA_TYPE,DEFAULT_VALUE,QUERY,DATE_FORMAT from NGEN_BLOCK_MASTER WHERE IS_HIDDEN=0  order by BLOCK_CODE";
                iRet = oTools.GetData(oTools.Native, sSelect, ref oDsBlockDetails, ref sError);
                if (iRet == -1)
                {
                    sFillErr = sError;
                    iReturn = iRet;
                    goto ExitFn;
                }
                // The BLOCK_ID primary key is what tsmRemove_Click's Rows.Find depends on.
                oDsBlockDetails.Tables[0].PrimaryKey = new DataColumn[] {oDsBlockDetails.Tables[0].Columns["BLOCK_ID"]};

            }
            catch (System.Exception err)
            {
                // A failure while loading skips the binding step, so iReturn stays -1.
                sFillErr = err.Message.ToString();
                goto ExitFn;
            }
            try
            {
                xtlBlockDetails.ClearNodes();
                xtlBlockDetails.KeyFieldName = "BLOCK_ID";
                // Binding the DefaultView rather than the table lets FilterData's RowFilter
                // control which rows the grid shows.
                xtlBlockDetails.DataSource = oDsBlockDetails.Tables[0].DefaultView;
                iReturn = 1;
            }
            catch (Exception err)
            {
                sFillErr = err.Message.ToString();
            }
        ExitFn:
            return iReturn;

        }
        /// <summary>
        /// Each item is a label, then the string oTools.GetString builds from " " and 1000, then
        /// the qualified column name. SearchBlocks and FilterData read it back with Substring(850)
        /// and Trim, so the label plus that string must reach at least 850 characters or Substring
        /// throws.
        /// </summary>
        private void FillSearchCriteria()
        {
            
                tsbCmbStatus.Items.Add("Block Code" + oTools.GetString(" ", 1000) + "NGEN_BLOCK_MASTER.BLOCK_CODE");
                tsbCmbStatus.Items.Add("Description" + oTools.GetString(" ", 1000) + "NGEN_BLOCK_MASTER.BLOCK_DESC");
            tsbCmbStatus.SelectedIndex = tsbCmbStatus.Items.Count > 0 ? 0 : -1;
        }
        /// <summary>
        /// Re-queries the database instead of filtering in memory. Non-blank look-for text adds a
        /// prefix match on the chosen column and is saved to the search history; blank text reloads
        /// all rows ordered by BLOCK_CODE.
        /// </summary>
        private void SearchBlocks()
        {
            string[] sSelect = new string[1];
            int iRet = -1;
            string sError = "";
            string sFiledName = string.Empty;
            string sSearchText = string.Empty;
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                sSelect[0] = "*,Select 0 as blkSelect,BLOCK_ID,BLOCK_CODE,BLOCK_DESC,BLOCK_TYPE,LENGTH,DATA_TYPE,DEFAULT_VALUE,QUERY,DATE_FORMAT from NGEN_BLOCK_MASTER WHERE IS_HIDDEN=0 AND BLOCK_CODE <>'##@#@' ";
                if (tsbCmbLookFor.Text.Trim() != string.Empty || tsbCmbLookFor.SelectedIndex != -1)
                {
                    if (!tsbCmbLookFor.Text.Equals(""))
                    {
                        tsbCmbLookFor.Visible = true;
                        // The chosen item's text from character 850 on, trimmed, gives a column
                        // such as NGEN_BLOCK_MASTER.BLOCK_CODE.
                        sFiledName = tsbCmbStatus.Text.Substring(850, tsbCmbStatus.Text.Length - 850).Trim();
                        sSearchText = tsbCmbLookFor.Text.ToString().Trim().ToUpper();
                        if (!tsbCmbLookFor.Text.ToString().Trim().Equals(""))
                        {
                            // Typed text " ab " is trimmed and upper-cased to AB, passed through
                            // oTools.CompileSQL, and wrapped as N'...%' so the clause matches
                            // values that begin with it.
                            sSelect[0] = sSelect[0] + "And " + sFiledName + " like  N'" + oTools.CompileSQL(sSearchText.ToString()) + "%' ORDER BY BLOCK_CODE";
                        }
                    }

                    if (!(tsbCmbLookFor.Text.Trim().Equals("")))
                    {
                        try
                        {
                            oCommenSearch = new CommomSearch(ref oTools);
                            // Saving the history is best effort; any failure is swallowed so the
                            // search still runs.
                            oCommenSearch.SaveSearchCombo(tsbCmbLookFor, CommomSearch.SearhModule.NUMBERGENBLOCKMASTER);
                        }
                        catch { }
                    }
                }
                else
                {
                    sSelect[0] = sSelect[0] + " ORDER BY BLOCK_CODE";

                }
                // Loads into the same dataset the grid and the other handlers share, so later Add,
                // Remove and Properties actions act on the search result.
                iRet = oTools.GetData(oTools.Native, sSelect, ref oDsBlockDetails, ref sError);
                if (iRet == -1)
                {
                    goto CloseFn;
                }
                if (oDsBlockDetails == null || oDsBlockDetails.Tables.Count == 0)
                    goto CloseFn;
                // The primary key is set again on the reloaded table so that Rows.Find keeps
                // working after a search.
                oDsBlockDetails.Tables[0].PrimaryKey = new DataColumn[] { oDsBlockDetails.Tables[0].Columns["BLOCK_ID"] };
                oDsBlockDetails.Tables[0].AcceptChanges();
                xtlBlockDetails.ClearNodes();
                xtlBlockDetails.DataSource = oDsBlockDetails.Tables[0].DefaultView;
                xtlBlockDetails.KeyFieldName = "BLOCK_CODe";

            }
            catch (System.Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, oTools.ApplicationName,
                                                      System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        CloseFn:
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchBlocks();
        }
        /// <summary>
        /// Clearing the look-for text raises TextChanged, so FilterData drops any RowFilter before
        /// FillGrid reloads. A -1 from FillGrid is rethrown to reach the shared logging and message
        /// path.
        /// </summary>
        private void tsmRefresh_Click(object sender, EventArgs e)
        {
            int iError = -1;
            string sError = string.Empty;
            try
            {
                tsbCmbLookFor.Text = "";
                iError = FillGrid(ref sError);
                if ((iError == -1))
                    throw new Exception(sError);
            }
            catch (Exception err)
            {
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "NumberGenerator");
                }
                catch { }
                // The error is logged in every case, but only a non-empty message is shown.
                if (err.Message != "")
                    MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Enter in the look-for box runs the same database search as the search button.
        /// </summary>
        private void tsbCmbLookFor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnSearch_Click(sender, e);
            }
        }
        private void btnHelp_Click(object sender, EventArgs e)
        {
            oTools.ShowHelp_Event();
        }
        /// <summary>
        /// Filters the rows already loaded, without a database call, by setting the view's
        /// RowFilter; the table prefix is stripped because a DataView names columns without it.
        /// With Description chosen and text "pu", the filter becomes BLOCK_DESC like 'PU%', with
        /// the text passed through CompileSQL. Any exception is swallowed and leaves the previous
        /// filter in place.
        /// </summary>
        private void FilterData()
        {
            string sFiledName = string.Empty;
            string sSearchText = string.Empty;
            try
            {
                if (tsbCmbLookFor.Text.Trim() != string.Empty || tsbCmbLookFor.SelectedIndex != -1)
                {
                    if (!tsbCmbLookFor.Text.Trim().Equals(""))
                    {
                        tsbCmbLookFor.Visible = true;
                        sFiledName = tsbCmbStatus.Text.Substring(850, tsbCmbStatus.Text.Length - 850).Trim();
                        sFiledName = sFiledName.Replace("NGEN_BLOCK_MASTER.", "");
                        sSearchText = tsbCmbLookFor.Text.ToString().Trim().ToUpper();

                        sSearchText = sFiledName + " like '" + oTools.CompileSQL(sSearchText.ToString()) + "%' ";
                        // DataTable comparisons are case-insensitive unless CaseSensitive is set,
                        // so upper-casing the text still matches lower-case values.
                        oDsBlockDetails.Tables[0].DefaultView.RowFilter = sSearchText;
                        xtlBlockDetails.DataSource = oDsBlockDetails.Tables[0].DefaultView;
                    }
                    else
                    {
                        // A null RowFilter shows every loaded row again.
                        oDsBlockDetails.Tables[0].DefaultView.RowFilter = null;
                        xtlBlockDetails.DataSource = oDsBlockDetails.Tables[0].DefaultView;
                    }
                }
                else
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    oDsBlockDetails.Tables[0].DefaultView.RowFilter = null;
                    xtlBlockDetails.DataSource = oDsBlockDetails.Tables[0].DefaultView;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
            }
            catch { }
        }
        /// <summary>
        /// Runs the in-memory filter on each text change, while the search button and Enter
        /// re-query the database.
        /// </summary>
        private void tsbCmbLookFor_TextChanged(object sender, EventArgs e)
        {
            FilterData();
        }
        private void tsbCmbLookFor_KeyUp(object sender, KeyEventArgs e)
        {
            
        }
        /// <summary>
        /// Choosing another field re-applies the current text to that column.
        /// </summary>
        private void tsbCmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            FilterData();
        }

        /// <summary>
        /// Disposes the designer component container and then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer-built layout: the blkSelect column uses rpiSelect, the code and description
        /// columns are read-only, and the toolbar buttons, combo events and Load are wired to this
        /// form's handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBlockMaster));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tsbCmbLookFor = new System.Windows.Forms.ToolStripComboBox();
            this.tsbCmbStatus = new System.Windows.Forms.ToolStripComboBox();
            this.btnSearch = new System.Windows.Forms.ToolStripButton();
            this.tsmRefresh = new System.Windows.Forms.ToolStripButton();
            this.tsmAdd = new System.Windows.Forms.ToolStripButton();
            this.tsmProperties = new System.Windows.Forms.ToolStripButton();
            this.tsmRemove = new System.Windows.Forms.ToolStripButton();
            this.tsmCreateTemplate = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.xtlBlockDetails = new DevExpress.XtraTreeList.TreeList();
            this.tcBlockID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tcBlkSelect = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.rpiSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tcBlockCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tcBlockDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tcBlktype = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tcBLK_LENGTH = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tcDATA_TYPE = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tcDEFAULT_VALUE = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tcQUERY = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tcDATE_FORMAT = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlBlockDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiSelect)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tsbCmbLookFor,
            this.tsbCmbStatus,
            this.btnSearch,
            this.tsmRefresh,
            this.tsmAdd,
            this.tsmProperties,
            this.tsmRemove,
            this.tsmCreateTemplate,
            this.toolStripButton4,
            this.btnHelp});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // tsbCmbLookFor
            // 
            this.tsbCmbLookFor.Name = "tsbCmbLookFor";
            resources.ApplyResources(this.tsbCmbLookFor, "tsbCmbLookFor");
            this.tsbCmbLookFor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tsbCmbLookFor_KeyDown);
            this.tsbCmbLookFor.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tsbCmbLookFor_KeyUp);
            this.tsbCmbLookFor.TextChanged += new System.EventHandler(this.tsbCmbLookFor_TextChanged);
            // 
            // tsbCmbStatus
            // 
            this.tsbCmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsbCmbStatus.Name = "tsbCmbStatus";
            resources.ApplyResources(this.tsbCmbStatus, "tsbCmbStatus");
            this.tsbCmbStatus.SelectedIndexChanged += new System.EventHandler(this.tsbCmbStatus_SelectedIndexChanged);
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // tsmRefresh
            // 
            resources.ApplyResources(this.tsmRefresh, "tsmRefresh");
            this.tsmRefresh.Name = "tsmRefresh";
            this.tsmRefresh.Click += new System.EventHandler(this.tsmRefresh_Click);
            // 
            // tsmAdd
            // 
            resources.ApplyResources(this.tsmAdd, "tsmAdd");
            this.tsmAdd.Name = "tsmAdd";
            this.tsmAdd.Click += new System.EventHandler(this.tsmAdd_Click);
            // 
            // tsmProperties
            // 
            resources.ApplyResources(this.tsmProperties, "tsmProperties");
            this.tsmProperties.Name = "tsmProperties";
            this.tsmProperties.Click += new System.EventHandler(this.tsmProperties_Click);
            // 
            // tsmRemove
            // 
            resources.ApplyResources(this.tsmRemove, "tsmRemove");
            this.tsmRemove.Name = "tsmRemove";
            this.tsmRemove.Click += new System.EventHandler(this.tsmRemove_Click);
            // 
            // tsmCreateTemplate
            // 
            resources.ApplyResources(this.tsmCreateTemplate, "tsmCreateTemplate");
            this.tsmCreateTemplate.Name = "tsmCreateTemplate";
            this.tsmCreateTemplate.Click += new System.EventHandler(this.tsmCreateTemplate_Click);
            // 
            // toolStripButton4
            // 
            resources.ApplyResources(this.toolStripButton4, "toolStripButton4");
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // xtlBlockDetails
            // 
            this.xtlBlockDetails.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tcBlockID,
            this.tcBlkSelect,
            this.tcBlockCode,
            this.tcBlockDesc,
            this.tcBlktype,
            this.tcBLK_LENGTH,
            this.tcDATA_TYPE,
            this.tcDEFAULT_VALUE,
            this.tcQUERY,
            this.tcDATE_FORMAT});
            resources.ApplyResources(this.xtlBlockDetails, "xtlBlockDetails");
            this.xtlBlockDetails.Name = "xtlBlockDetails";
            this.xtlBlockDetails.OptionsMenu.EnableColumnMenu = false;
            this.xtlBlockDetails.OptionsMenu.EnableFooterMenu = false;
            this.xtlBlockDetails.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlBlockDetails.OptionsView.AutoWidth = false;
            this.xtlBlockDetails.OptionsView.ShowRoot = false;
            this.xtlBlockDetails.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpiSelect});
            this.xtlBlockDetails.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.xtlBlockDetails_AfterFocusNode);
            // 
            // tcBlockID
            // 
            resources.ApplyResources(this.tcBlockID, "tcBlockID");
            this.tcBlockID.FieldName = "BLOCK_ID";
            this.tcBlockID.Name = "tcBlockID";
            // 
            // tcBlkSelect
            // 
            resources.ApplyResources(this.tcBlkSelect, "tcBlkSelect");
            this.tcBlkSelect.ColumnEdit = this.rpiSelect;
            this.tcBlkSelect.FieldName = "blkSelect";
            this.tcBlkSelect.Name = "tcBlkSelect";
            this.tcBlkSelect.OptionsColumn.AllowMove = false;
            this.tcBlkSelect.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tcBlkSelect.OptionsColumn.AllowSort = false;
            // 
            // rpiSelect
            // 
            resources.ApplyResources(this.rpiSelect, "rpiSelect");
            this.rpiSelect.Name = "rpiSelect";
            this.rpiSelect.ValueChecked = 1;
            this.rpiSelect.ValueUnchecked = 0;
            this.rpiSelect.CheckStateChanged += new System.EventHandler(this.rpiSelect_CheckStateChanged);
            // 
            // tcBlockCode
            // 
            resources.ApplyResources(this.tcBlockCode, "tcBlockCode");
            this.tcBlockCode.FieldName = "BLOCK_CODE";
            this.tcBlockCode.Name = "tcBlockCode";
            this.tcBlockCode.OptionsColumn.AllowEdit = false;
            this.tcBlockCode.OptionsColumn.AllowMove = false;
            this.tcBlockCode.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // tcBlockDesc
            // 
            resources.ApplyResources(this.tcBlockDesc, "tcBlockDesc");
            this.tcBlockDesc.FieldName = "BLOCK_DESC";
            this.tcBlockDesc.Name = "tcBlockDesc";
            this.tcBlockDesc.OptionsColumn.AllowEdit = false;
            this.tcBlockDesc.OptionsColumn.AllowMove = false;
            this.tcBlockDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // tcBlktype
            // 
            this.tcBlktype.FieldName = "BLOCK_TYPE";
            this.tcBlktype.Name = "tcBlktype";
            // 
            // tcBLK_LENGTH
            // 
            resources.ApplyResources(this.tcBLK_LENGTH, "tcBLK_LENGTH");
            this.tcBLK_LENGTH.FieldName = "LENGTH";
            this.tcBLK_LENGTH.Name = "tcBLK_LENGTH";
            // 
            // tcDATA_TYPE
            // 
            resources.ApplyResources(this.tcDATA_TYPE, "tcDATA_TYPE");
            this.tcDATA_TYPE.FieldName = "DATA_TYPE";
            this.tcDATA_TYPE.Name = "tcDATA_TYPE";
            // 
            // tcDEFAULT_VALUE
            // 
            resources.ApplyResources(this.tcDEFAULT_VALUE, "tcDEFAULT_VALUE");
            this.tcDEFAULT_VALUE.FieldName = "DEFAULT_VALUE";
            this.tcDEFAULT_VALUE.Name = "tcDEFAULT_VALUE";
            // 
            // tcQUERY
            // 
            resources.ApplyResources(this.tcQUERY, "tcQUERY");
            this.tcQUERY.FieldName = "QUERY";
            this.tcQUERY.Name = "tcQUERY";
            // 
            // tcDATE_FORMAT
            // 
            resources.ApplyResources(this.tcDATE_FORMAT, "tcDATE_FORMAT");
            this.tcDATE_FORMAT.FieldName = "DATE_FORMAT";
            this.tcDATE_FORMAT.Name = "tcDATE_FORMAT";
            // 
            // frmBlockMaster
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtlBlockDetails);
            this.Controls.Add(this.toolStrip1);
            this.MaximizeBox = false;
            this.Name = "frmBlockMaster";
            this.Load += new System.EventHandler(this.frmBlockMaster_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlBlockDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiSelect)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
