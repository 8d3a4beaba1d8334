/*
 * Drives the block and template maintenance windows through their toolbar items, buttons and
 * grids, then checks both what the windows list and what the MariaDB tables hold. Each test opens
 * a master window and starts an action with Press. It hands the modal windows that action opens to
 * Modal.Run, usually wrapping each answer in Later so that it runs inside the dialog's own message
 * loop and may open further dialogs. Private controls are reached by reflection through Field, and
 * the lists are read through the DataGridView inside each TreeList. Cleanup runs in the
 * constructor and again in Dispose, after the opened forms are closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using MySqlConnector;
using Shared;
using Xunit;

namespace NumberGenerator.Tests
{
    /// <summary>
    /// The maintenance screens (frmBlockMaster, frmBlockDetails, frmTemplateMaster,
    /// frmTemplateSearch) driven as a user would, against the running MariaDB (db/start.sh).
    /// Blocks 9400-9499, and blocks and templates coded "T7M_".
    /// </summary>
    public class MaintenanceJobTests : IDisposable
    {
        /// <summary>
        /// One Tools instance per test object; it is passed by ref to every form constructor and to
        /// NumberGen in that test.
        /// </summary>
        private Tools oTools = new Tools();
        /// <summary>
        /// The master windows opened through OpenBlockMaster and OpenTemplateMaster, kept so that
        /// Dispose can close them.
        /// </summary>
        private List<Form> oOpened = new List<Form>();

        /// <summary>
        /// Cleaning first removes rows left by a run that ended before its Dispose, so the inserts
        /// of fixed ids such as 9401 find no existing row.
        /// </summary>
        public MaintenanceJobTests()
        {
            Cleanup();
        }

        /// <summary>
        /// xUnit creates a new object per test and calls this after each one, so every test ends by
        /// closing its windows and deleting its rows.
        /// </summary>
        public void Dispose()
        {
            // The master windows are closed before Cleanup deletes the rows they list.
            foreach (Form oForm in oOpened)
                oForm.Close();
            Cleanup();
        }

        [Fact]
        public void Add_in_block_master_saves_the_block_and_lists_it_and_a_failing_counter_saves_nothing()
        {
            frmBlockMaster oMaster = OpenBlockMaster();
            // tsmAdd opens frmBlockDetails modally. The first answer fills and saves it, and the
            // second presses OK on the success box that the save raises while the details dialog
            // is still open.
            List<string> seen = Modal.Run(() => Press(oMaster, "tsmAdd"), Later(f => SaveBlock(f, "T7M_NEW", "Manual", "Alphabet", 4, null)), Modal.Press("OK"));

            // Messages keeps only the message box texts, dropping titles and windows with no text
            // part.
            Assert.Equal(new[] { "The block was saved successfully." }, Messages(seen));
            DataTable oDt = Db.Query("SELECT BLOCK_ID, BLOCK_DESC, BLOCK_TYPE, DATA_TYPE, LENGTH FROM NGEN_BLOCK_MASTER WHERE BLOCK_CODE = @p0", "T7M_NEW");
            // Skip(1) leaves out BLOCK_ID, which the counter assigns. The description is "T7M_NEW
            // block", as SaveBlock builds it.
            Assert.Equal("T7M_NEW block|Manual|Alphabet|4", string.Join("|", oDt.Rows[0].ItemArray.Skip(1)));
            // The master list must show exactly one row for the code, with the same id the table
            // holds.
            Assert.Equal(new[] { oDt.Rows[0]["BLOCK_ID"].ToString() }, ListedBlockIds(oMaster, "T7M_NEW"));

            // The block counter at its INT maximum: GetNextID's increment is refused by the database.
            int iCounter = SetCounter(int.MaxValue);
            // The finally puts the counter back even if the run throws, so later tests and runs
            // get usable block ids.
            try
            {
                // This save is expected to fail. Its single message box is answered with OK, and
                // Ok cancels the details dialog if the dialog stays open.
                seen = Modal.Run(() => Press(oMaster, "tsmAdd"), Later(f => SaveBlock(f, "T7M_BAD", "Manual", "Alphabet", 4, null)), Modal.Press("OK"));
            }
            finally
            {
                SetCounter(iCounter);
            }
            // Single fails unless exactly one message box appeared, and that message must mention
            // the NEXT_BLOCK_ID column.
            Assert.Contains("NEXT_BLOCK_ID", Messages(seen).Single());
            // A failed save must leave neither a listed row nor a table row for the code.
            Assert.Empty(ListedBlockIds(oMaster, "T7M_BAD"));
            Assert.Empty(Db.Query("SELECT BLOCK_ID FROM NGEN_BLOCK_MASTER WHERE BLOCK_CODE = @p0", "T7M_BAD").Rows);
        }

        [Fact]
        public void Apply_saves_the_typed_length_keeps_the_window_and_a_second_Apply_and_OK_update_that_block()
        {
            frmBlockMaster oMaster = OpenBlockMaster();
            // Each T7M_APP row becomes "desc|length", joined by ";". A second inserted row would
            // show up as a second entry.
            Func<string> fnRows = () => string.Join(";", Db.Query("SELECT BLOCK_DESC, LENGTH FROM NGEN_BLOCK_MASTER WHERE BLOCK_CODE = @p0", "T7M_APP").Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1]));
            List<string> oAfterApply = new List<string>();
            // One answer drives the whole details dialog: Apply, Apply again, then OK. Each press
            // raises a success box, which the three Press("OK") answers close in order.
            List<string> seen = Modal.Run(() => Press(oMaster, "tsmAdd"), Later(f =>
            {
                Modal.Find<TextBox>(f, "txtBlockCode").Text = "T7M_APP";
                Modal.Find<TextBox>(f, "txtBlockDesc").Text = "first";
                Modal.Find<ComboBox>(f, "cboBlockType").SelectedItem = "Manual";
                Modal.Find<ComboBox>(f, "cboDataType").SelectedItem = "Alphabet";
                // A typed length stays in the box's text until the box validates it.
                Modal.Find<NumericUpDown>(f, "nudBlockLength").Text = "6";
                // Apply must store the typed 6 even though the box never validated it, and the
                // dialog must stay visible, recorded as " open".
                Modal.Find<Button>(f, "btnApply").PerformClick();
                oAfterApply.Add(fnRows() + (f.Visible ? " open" : " closed"));
                Modal.Find<TextBox>(f, "txtBlockDesc").Text = "second";
                // A second Apply must update the row the first one inserted, so fnRows still
                // yields a single entry.
                Modal.Find<Button>(f, "btnApply").PerformClick();
                oAfterApply.Add(fnRows() + (f.Visible ? " open" : " closed"));
                Modal.Find<TextBox>(f, "txtBlockDesc").Text = "third";
                // The length is typed again without validation, and the final check expects OK to
                // store 8.
                Modal.Find<NumericUpDown>(f, "nudBlockLength").Text = "8";
                // Ok cancels the dialog if it stays open, so Modal.Run can return and the asserts
                // can report.
                Ok(f, "btnOk", "btnCancel");
            }), Modal.Press("OK"), Modal.Press("OK"), Modal.Press("OK"));

            // Both snapshots show one row, with the description changing from "first" to "second"
            // and length 6 kept.
            Assert.Equal(new[] { "first|6 open", "second|6 open" }, oAfterApply);
            // The first press inserts; the second Apply and the OK both update.
            Assert.Equal(new[] { "The block was saved successfully.", "The block was updated successfully.", "The block was updated successfully." }, Messages(seen));
            Assert.Equal("third|8", fnRows());
            // After three saves the list still shows the code once.
            Assert.Single(ListedBlockIds(oMaster, "T7M_APP"));
        }

        [Fact]
        public void Remove_in_block_master_deletes_a_checked_unused_block()
        {
            // Fixed id 9401 lies inside the range Cleanup removes. IS_HIDDEN 0 makes the block
            // listed, and no template uses it.
            Db.Exec("INSERT INTO NGEN_BLOCK_MASTER (BLOCK_ID, BLOCK_CODE, BLOCK_DESC, BLOCK_TYPE, LENGTH, DATA_TYPE, IS_HIDDEN) VALUES (9401, 'T7M_FREE', 'T7M unused', 'Manual', 3, 'Alphabet', 0)");
            frmBlockMaster oMaster = OpenBlockMaster();
            // tsmRemove acts on the rows whose check box is ticked, so the block is ticked first.
            CheckBlock(oMaster, "T7M_FREE");

            // Yes confirms the deletion question and OK closes the success message.
            List<string> seen = Modal.Run(() => Press(oMaster, "tsmRemove"), Modal.Press("Yes"), Modal.Press("OK"));

            Assert.Equal(new[] { "Are you sure you want to delete the selected block(s)?", "The selected block(s) were deleted successfully." }, Messages(seen));
            // The row is gone from the table and from the master list.
            Assert.Empty(Db.Query("SELECT BLOCK_ID FROM NGEN_BLOCK_MASTER WHERE BLOCK_ID = @p0", 9401).Rows);
            Assert.Empty(ListedBlockIds(oMaster, "T7M_FREE"));
        }

        [Fact]
        public void Search_in_block_master_lists_the_codes_starting_with_the_text_and_no_hidden_block()
        {
            // Two rows share the prefix and the second is hidden, so the search must filter on
            // IS_HIDDEN as well as on the code.
            Db.Exec("INSERT INTO NGEN_BLOCK_MASTER (BLOCK_ID, BLOCK_CODE, BLOCK_DESC, BLOCK_TYPE, LENGTH, DATA_TYPE, IS_HIDDEN) VALUES " +
                "(9406, 'T7M_SEEN', 'T7M listed', 'Manual', 3, 'Alphabet', 0), (9407, 'T7M_HID', 'T7M hidden', 'Manual', 3, 'Alphabet', 1)");
            frmBlockMaster oMaster = OpenBlockMaster();
            // The text is typed in lower case, yet the codes start with "T7M_". Cleanup deletes
            // the NGEN_SEARCH_HISTORY rows holding exactly this text.
            Field<ToolStripComboBox>(oMaster, "tsbCmbLookFor").Text = "t7m_";
            Press(oMaster, "btnSearch");

            DataGridView oGrid = Grid(oMaster, "xtlBlockDetails");
            // Every listed row's BLOCK_CODE is read. Of all blocks in the database, only T7M_SEEN
            // may remain after the search.
            Assert.Equal(new[] { "T7M_SEEN" }, Enumerable.Range(0, oGrid.RowCount).Select(i => oGrid[CodeColumn(oGrid, "BLOCK_CODE"), i].Value.ToString()));
        }

        [Fact]
        public void Create_template_in_block_master_asks_for_checked_blocks_and_opens_the_editor_with_them()
        {
            Db.Exec("INSERT INTO NGEN_BLOCK_MASTER (BLOCK_ID, BLOCK_CODE, BLOCK_DESC, BLOCK_TYPE, LENGTH, DATA_TYPE, IS_HIDDEN) VALUES (9405, 'T7M_PART', 'T7M part', 'Manual', 3, 'Alphabet', 0)");
            frmBlockMaster oMaster = OpenBlockMaster();

            // With nothing ticked, the single modal window is a message box. It gets no answer, so
            // Run closes it with Cancel. The raw entry is compared here, title first.
            List<string> seen = Modal.Run(() => Press(oMaster, "tsmCreateTemplate"));
            Assert.Equal(new[] { "Number Generator | Please select the blocks to create a numbering template." }, seen);

            CheckBlock(oMaster, "T7M_PART");
            string[] sEditorBlocks = null;
            // Once a block is ticked, the same item opens the editor. The answer reads the
            // editor's grid and sets Cancel, which ends the dialog so Run returns.
            Modal.Run(() => Press(oMaster, "tsmCreateTemplate"), f =>
            {
                // The editor's rows are bound to DataRowView items, so each code is read from the
                // bound row rather than from a cell.
                sEditorBlocks = Modal.Find<DataGridView>(f, "dgvBlocks").Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem)["BLOCK_CODE"].ToString()).ToArray();
                f.DialogResult = DialogResult.Cancel;
            });
            Assert.Equal(new[] { "T7M_PART" }, sEditorBlocks);
        }

        [Fact]
        public void Add_in_template_master_saves_the_template_made_in_the_editor_and_lists_it()
        {
            Db.Exec("INSERT INTO NGEN_BLOCK_MASTER (BLOCK_ID, BLOCK_CODE, BLOCK_DESC, BLOCK_TYPE, LENGTH, DATA_TYPE, IS_HIDDEN) VALUES (9402, 'T7M_DEPT', 'T7M department', 'Manual', 3, 'Alphabet', 0)");
            frmTemplateMaster oMaster = OpenTemplateMaster();

            // Nothing is queued after this answer, so any window the editor's OK raises is closed
            // with Cancel by Modal.Run.
            Modal.Run(() => Press(oMaster, "tsmAdd"), Later(f =>
            {
                Modal.Find<TextBox>(f, "txtCode").Text = "T7M_ADD";
                Modal.Find<TextBox>(f, "txtDesc").Text = "T7M added";
                // The check below expects this index to be stored as MODULE_ID 13.
                Modal.Find<ComboBox>(f, "cboModule").SelectedIndex = 13;
                // SelectedValue picks the block by BLOCK_ID, and btnAddBlock appends it to the
                // template.
                Modal.Find<ComboBox>(f, "cboBlocks").SelectedValue = 9402;
                Modal.Find<Button>(f, "btnAddBlock").PerformClick();
                // The editor's button is named btnOK, unlike the details dialog's btnOk.
                Ok(f, "btnOK", "btnCancel");
            }));

            DataTable oDt = Db.Query("SELECT TEMPLATE_ID, MODULE_ID, NO_OF_BLOCKS FROM NGEN_TEMPLATE_MASTER WHERE TEMPLATE_CODE = @p0", "T7M_ADD");
            // NO_OF_BLOCKS counts the single block added.
            Assert.Equal("13|1", oDt.Rows[0]["MODULE_ID"] + "|" + oDt.Rows[0]["NO_OF_BLOCKS"]);
            // The list must show the new template once, with the id the table gave it and its
            // description.
            Assert.Equal(new[] { oDt.Rows[0]["TEMPLATE_ID"] + "|T7M added" }, ListedTemplates(oMaster, "T7M_ADD"));
        }

        [Fact]
        public void Remove_in_template_master_deletes_the_selected_template()
        {
            Db.Exec("INSERT INTO NGEN_BLOCK_MASTER (BLOCK_ID, BLOCK_CODE, BLOCK_DESC, BLOCK_TYPE, LENGTH, DATA_TYPE, IS_HIDDEN) VALUES (9403, 'T7M_SER', 'T7M serial', 'Manual', 3, 'Alphabet', 0)");
            Db.Exec("INSERT INTO NGEN_TEMPLATE_MASTER (TEMPLATE_CODE, TEMPLATE_DESC, MODULE_ID, NO_OF_BLOCKS, IS_HIDDEN) VALUES ('T7M_DEL', 'T7M to remove', 13, 1, 0)");
            // TEMPLATE_ID is generated by the database on insert, so it is read back by code.
            int iTemplateId = Convert.ToInt32(Db.Query("SELECT TEMPLATE_ID FROM NGEN_TEMPLATE_MASTER WHERE TEMPLATE_CODE = @p0", "T7M_DEL").Rows[0][0]);
            // A detail row is added so that the removal must delete details along with the master
            // row.
            Db.Exec("INSERT INTO NGEN_TEMPLATE_DETAILS (TEMPLATE_ID, BLOCK_ID, POSITION, DISPLAY_ORDER, IS_INDEPENDENT, SEPERATOR) VALUES (" + iTemplateId + ", 9403, 1, 1, 1, 5)");
            frmTemplateMaster oMaster = OpenTemplateMaster();
            DataGridView oGrid = Grid(oMaster, "xtlTemplateDetails");
            // Template removal acts on the row of the current cell, so the cursor is placed on
            // T7M_DEL.
            oGrid.CurrentCell = oGrid[CodeColumn(oGrid, "TEMPLATE_CODE"), RowOf(oGrid, "TEMPLATE_CODE", "T7M_DEL")];

            // Only Yes is queued. The check below expects the confirmation to be the only message
            // box.
            List<string> seen = Modal.Run(() => Press(oMaster, "tsmRemove"), Modal.Press("Yes"));

            Assert.Equal(new[] { "Are you sure you want to remove the selected numbering template?" }, Messages(seen));
            Assert.Empty(Db.Query("SELECT TEMPLATE_ID FROM NGEN_TEMPLATE_MASTER WHERE TEMPLATE_ID = @p0", iTemplateId).Rows);
            // The detail row added above must be gone as well.
            Assert.Empty(Db.Query("SELECT TEMPLATE_ID FROM NGEN_TEMPLATE_DETAILS WHERE TEMPLATE_ID = @p0", iTemplateId).Rows);
            Assert.Empty(ListedTemplates(oMaster, "T7M_DEL"));
        }

        [Fact]
        public void Get_Template_hands_back_the_template_searched_by_code()
        {
            // T7M_A_OTHER sorts before T7M_PICK in the same module, so selecting the first
            // template of the module would return the wrong id.
            Db.Exec("INSERT INTO NGEN_TEMPLATE_MASTER (TEMPLATE_CODE, TEMPLATE_DESC, MODULE_ID, NO_OF_BLOCKS, IS_HIDDEN) VALUES ('T7M_A_OTHER', 'T7M other', 13, 1, 0)");
            Db.Exec("INSERT INTO NGEN_TEMPLATE_MASTER (TEMPLATE_CODE, TEMPLATE_DESC, MODULE_ID, NO_OF_BLOCKS, IS_HIDDEN) VALUES ('T7M_PICK', 'T7M picked', 13, 1, 0)");
            int iPickId = Convert.ToInt32(Db.Query("SELECT TEMPLATE_ID FROM NGEN_TEMPLATE_MASTER WHERE TEMPLATE_CODE = @p0", "T7M_PICK").Rows[0][0]);
            // Start values that the call must overwrite through its ref arguments.
            int iTemplateId = -1;
            string sDesc = "", sErr = "";
            int iRet = 0;

            // Get_Template shows its search window modally and fills the ref arguments from the
            // selected template. The answer drives that window.
            Modal.Run(() => iRet = new NumberGen(ref oTools).Get_Template(13, ref iTemplateId, ref sDesc, ref sErr), Later(f =>
            {
                Field<ToolStripComboBox>(f, "tsbCmbStatus").SelectedIndex = 1;
                Field<ToolStripComboBox>(f, "tsbCmbLookFor").Text = "T7M_PICK";
                Press(f, "tsbSearch");
                Press(f, "tsbSelect");
                // If selecting left the window open, it is closed so that Run returns and the
                // asserts report what came back.
                if (f.Visible)
                    Press(f, "tsbClose");
            }));

            // Get_Template returns 1 here, with the id and description of T7M_PICK.
            Assert.Equal(1, iRet);
            Assert.Equal(iPickId, iTemplateId);
            Assert.Equal("T7M picked", sDesc);
        }

        [Fact]
        public void Predefined_values_configured_in_block_details_are_saved_with_the_new_block()
        {
            frmBlockMaster oMaster = OpenBlockMaster();
            // The answers match the windows in the order they open: the details dialog, the values
            // window opened from its link, three value dialogs, then the success box.
            Modal.Run(() => Press(oMaster, "tsmAdd"),
                Later(f => SaveBlock(f, "T7M_PRE", "Autogenerate", "Pre-defined", 5, () =>
                {
                    LinkLabel lnk = Modal.Find<LinkLabel>(f, "lnkConfigureTheValues");
                    // OnLinkClicked is protected, so it is invoked by reflection to raise
                    // LinkClicked as a real click on the first link would.
                    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lnk, new object[] { new LinkLabelLinkClickedEventArgs(lnk.Links[0]) });
                })),
                Later(f =>
                {
                    // Two New presses open the dialogs that add AB and CD. Focusing row 0 and
                    // pressing Edit then opens a third dialog, which changes AB to AX.
                    Press(f, "tbsNew");
                    Press(f, "tbsNew");
                    Field<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gvLOVSelect").FocusedRowHandle = 0;
                    Press(f, "tslEdit");
                    // Closing returns to the details dialog, whose OK then saves the block
                    // together with the values.
                    Press(f, "tslClose");
                }),
                Later(f => { Modal.Find<TextBox>(f, "txtDes").Text = "AB"; Ok(f, "btnOk", "btncancel"); }),
                Later(f => { Modal.Find<TextBox>(f, "txtDes").Text = "CD"; Ok(f, "btnOk", "btncancel"); }),
                // a value edited before the block is saved is still a value to create
                Later(f => { Modal.Find<TextBox>(f, "txtDes").Text = "AX"; Ok(f, "btnOk", "btncancel"); }),
                Modal.Press("OK"));

            // Single fails unless the list shows the new code exactly once.
            string sBlockId = ListedBlockIds(oMaster, "T7M_PRE").Single();
            // Ordered by BLOCK_LOV_ID, the edited first value comes first. The original AB must
            // not be stored.
            Assert.Equal(new[] { "AX", "CD" }, Db.Query("SELECT LOV_VALUE FROM BLOCK_PREDEFINED_LOV WHERE BLOCK_ID = @p0 ORDER BY BLOCK_LOV_ID", Convert.ToInt32(sBlockId))
                .Rows.Cast<DataRow>().Select(r => r[0].ToString()));
        }

        [Fact]
        public void Pre_defined_values_imported_after_a_removal_and_then_added_get_distinct_numbers()
        {
            // An in-memory value table for block 9408 holds AA and BB with SLNO 1 and 2. The final
            // filter treats STATUS "R" as a removed row.
            DataTable oDt = new DataTable("PREDEFINED_LOV");
            foreach (string sColumn in new[] { "SLNO", "BLOCK_ID", "BLOCK_LOV_ID" }) oDt.Columns.Add(sColumn, typeof(long));
            oDt.Columns.Add("LOV_VALUE", typeof(string));
            oDt.Columns.Add("STATUS", typeof(string));
            oDt.Rows.Add(1, 9408, 1, "AA", "O");
            oDt.Rows.Add(2, 9408, 2, "BB", "O");
            DataSet oDsLovs = new DataSet();
            oDsLovs.Tables.Add(oDt);
            string sFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "t7m import.xlsx");
            // The import file holds one value, CC, under the Value* column.
            MiniExcelLibs.MiniExcel.SaveAs(sFile, new[] { new Dictionary<string, object> { { "Value*", "CC" } } }, overwriteFile: true);
            // The data set is handed to the form directly, so the result is read from oDsLovs
            // rather than from the database.
            frmPredefinedBlockConfigureValues oForm = new frmPredefinedBlockConfigureValues(ref oTools, 9408, "T7M_SL", 1) { oDsPredefinedLovs = oDsLovs };

            Modal.Run(() => oForm.ShowDialog(),
                Later(f =>
                {
                    Field<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gvLOVSelect").FocusedRowHandle = 0;
                    // AA (row 0) is removed, CC is imported and DD is added, all within one
                    // answer.
                    Press(f, "tslRemove");
                    Press(f, "importValuesToolStripMenuItem");
                    Press(f, "tbsNew");
                    Press(f, "tslClose");
                }),
                Modal.Press("Yes"),
                f => { Modal.All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = sFile; Modal.Press("Open")(f); },
                Later(f => { Modal.Find<TextBox>(f, "txtDes").Text = "DD"; Ok(f, "btnOk", "btncancel"); }));
            // The temporary file is deleted once the dialog has read it.
            System.IO.File.Delete(sFile);

            // Rows not marked R, sorted by value: BB moves from SLNO 2 to 1, CC takes 2 and DD
            // takes 3.
            Assert.Equal(new[] { "BB|1", "CC|2", "DD|3" }, oDsLovs.Tables[0].Select("STATUS<>'R'", "LOV_VALUE").Select(r => r["LOV_VALUE"] + "|" + r["SLNO"]));
        }

        // ---- driving the forms ----

        private frmBlockMaster OpenBlockMaster()
        {
            frmBlockMaster oForm = new frmBlockMaster("Classic", ref oTools);
            oOpened.Add(oForm);
            // DoEvents lets the shown window finish loading before the test reads its grid.
            oForm.Show();
            Application.DoEvents();
            return oForm;
        }

        private frmTemplateMaster OpenTemplateMaster()
        {
            frmTemplateMaster oForm = new frmTemplateMaster("Classic", ref oTools);
            oOpened.Add(oForm);
            // The template list is loaded by FillTemplates before the window is shown.
            oForm.FillTemplates();
            oForm.Show();
            Application.DoEvents();
            return oForm;
        }

        /// <summary>
        /// Fills frmBlockDetails (description "&lt;code&gt; block"), runs oBeforeOk and presses OK.
        /// </summary>
        private static void SaveBlock(Form oForm, string sCode, string sType, string sDataType, int iLength, Action oBeforeOk)
        {
            Modal.Find<TextBox>(oForm, "txtBlockCode").Text = sCode;
            Modal.Find<TextBox>(oForm, "txtBlockDesc").Text = sCode + " block";
            Modal.Find<ComboBox>(oForm, "cboBlockType").SelectedItem = sType;
            Modal.Find<ComboBox>(oForm, "cboDataType").SelectedItem = sDataType;
            // Setting Value, not Text, applies the length at once, without waiting for the box to
            // validate.
            Modal.Find<NumericUpDown>(oForm, "nudBlockLength").Value = iLength;
            // oBeforeOk may be null when nothing needs doing before OK.
            if (oBeforeOk != null)
                oBeforeOk();
            Ok(oForm, "btnOk", "btnCancel");
        }

        /// <summary>Presses OK; a form that stays open (a refused entry) is cancelled, so the test goes on.</summary>
        private static void Ok(Form oForm, string sOk, string sCancel)
        {
            // If OK leaves the form visible, Cancel closes it, so the modal loop ends and
            // Modal.Run can return.
            Modal.Find<Button>(oForm, sOk).PerformClick();
            if (oForm.Visible)
                Modal.Find<Button>(oForm, sCancel).PerformClick();
        }

        /// <summary>The texts of the message boxes among the modal windows seen.</summary>
        private static string[] Messages(List<string> seen)
        {
            // Each entry is "title | text | labels…", and part [1] is the message box text. For
            // example, "Number Generator | Saved |" gives "Saved", while an entry with an empty
            // second part is dropped.
            return seen.Select(s => s.Split('|')[1].Trim()).Where(s => s != "").ToArray();
        }

        /// <summary>An answer run once the modal window's own loop is going, so it may open further windows.</summary>
        private static Action<Form> Later(Action<Form> oAnswer)
        {
            // BeginInvoke queues the answer on the dialog's message loop, so the timer handler
            // that called it returns before the answer runs and opens anything.
            return f => f.BeginInvoke((Action)(() => oAnswer(f)));
        }

        private static void Press(Form oForm, string sItem)
        {
            // ToolStrip items are not controls that Modal.Find can reach, so the form's private
            // field is read. DoEvents lets the click's work finish.
            Field<ToolStripItem>(oForm, sItem).PerformClick();
            Application.DoEvents();
        }

        private static DataGridView Grid(Form oForm, string sList)
        {
            // The TreeList's rows are read through the single DataGridView among its child
            // controls. Single throws if there is none or more than one.
            return Field<TreeList>(oForm, sList).Controls.OfType<DataGridView>().Single();
        }

        private static int RowOf(DataGridView oGrid, string sField, string sValue)
        {
            // Single throws unless exactly one row holds the value in that column.
            return Enumerable.Range(0, oGrid.RowCount).Single(i => sValue.Equals(oGrid[CodeColumn(oGrid, sField), i].Value));
        }

        /// <summary>TEMPLATE_ID|TEMPLATE_DESC of the rows frmTemplateMaster's list shows with the code.</summary>
        private static string[] ListedTemplates(frmTemplateMaster oMaster, string sCode)
        {
            DataGridView oGrid = Grid(oMaster, "xtlTemplateDetails");
            // Rows whose TEMPLATE_CODE equals the code, each given as "id|description".
            return Enumerable.Range(0, oGrid.RowCount).Where(i => sCode.Equals(oGrid[CodeColumn(oGrid, "TEMPLATE_CODE"), i].Value))
                .Select(i => oGrid[CodeColumn(oGrid, "TEMPLATE_ID"), i].Value + "|" + oGrid[CodeColumn(oGrid, "TEMPLATE_DESC"), i].Value).ToArray();
        }

        /// <summary>Ticks the block's check box in the list, as a click on it does.</summary>
        private static void CheckBlock(frmBlockMaster oMaster, string sCode)
        {
            DataGridView oGrid = Grid(oMaster, "xtlBlockDetails");
            // Placing the cell, editing it, marking it dirty and ending the edit commits true
            // through the grid's own editing path, the same path a click takes.
            oGrid.CurrentCell = oGrid[CodeColumn(oGrid, "blkSelect"), RowOf(oGrid, "BLOCK_CODE", sCode)];
            oGrid.BeginEdit(false);
            ((DataGridViewCheckBoxCell)oGrid.CurrentCell).EditingCellFormattedValue = true;
            oGrid.NotifyCurrentCellDirty(true);
            oGrid.EndEdit();
            Application.DoEvents();
        }

        private static int CodeColumn(DataGridView oGrid, string sField)
        {
            // Columns are found by their bound field name, not by position. Single fails if no
            // column, or more than one, is bound to that field.
            return oGrid.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == sField).Index;
        }

        /// <summary>BLOCK_ID of the rows frmBlockMaster's list shows with the code.</summary>
        private static string[] ListedBlockIds(frmBlockMaster oMaster, string sCode)
        {
            DataGridView oGrid = Grid(oMaster, "xtlBlockDetails");
            // The ids are returned as text in list order. An empty array means the code is not
            // listed.
            return Enumerable.Range(0, oGrid.RowCount).Where(i => sCode.Equals(oGrid[CodeColumn(oGrid, "BLOCK_CODE"), i].Value))
                .Select(i => oGrid[CodeColumn(oGrid, "BLOCK_ID"), i].Value.ToString()).ToArray();
        }

        private static T Field<T>(object oForm, string sName) where T : class
        {
            // Reads a private instance field by name. Only fields declared on the object's own
            // type are found, and a missing name throws.
            return (T)oForm.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oForm);
        }

        // ---- the database ----

        /// <summary>Sets the block counter (COUNTERS_MASTER) and returns its value before.</summary>
        private int SetCounter(int iValue)
        {
            // FOR UPDATE locks the counter row inside the transaction until Commit, so no other
            // change falls between the read and the write.
            using (MySqlConnection oCon = Db.Open())
            using (MySqlTransaction oTrans = oCon.BeginTransaction())
            using (MySqlCommand oCmd = new MySqlCommand("SELECT NEXT_BLOCK_ID FROM COUNTERS_MASTER FOR UPDATE", oCon, oTrans))
            {
                // The previous value is returned so that the caller can restore it.
                int iOld = Convert.ToInt32(oCmd.ExecuteScalar());
                oCmd.CommandText = "UPDATE COUNTERS_MASTER SET NEXT_BLOCK_ID = @p0";
                oCmd.Parameters.AddWithValue("@p0", iValue);
                oCmd.ExecuteNonQuery();
                oTrans.Commit();
                return iOld;
            }
        }

        /// <summary>Removes this class's rows: blocks 9400-9499 and everything coded "T7M_".</summary>
        private void Cleanup()
        {
            string sPrefix = "T7M_";
            // LEFT(..., 4) compares the first four characters with "T7M_"; under LIKE, "_" would
            // match any character.
            string sTemplates = "SELECT TEMPLATE_ID FROM NGEN_TEMPLATE_MASTER WHERE LEFT(TEMPLATE_CODE, 4) = @p0";
            string sBlocks = "SELECT BLOCK_ID FROM NGEN_BLOCK_MASTER WHERE LEFT(BLOCK_CODE, 4) = @p0 OR BLOCK_ID BETWEEN 9400 AND 9499";
            // Rows that name a template or block are deleted before the template and block rows
            // themselves.
            Db.Exec("DELETE FROM NGEN_BLOCK_LINKS WHERE TEMPLATE_ID IN (" + sTemplates + ")", sPrefix);
            Db.Exec("DELETE FROM NGEN_TEMPLATE_DETAILS WHERE TEMPLATE_ID IN (" + sTemplates + ")", sPrefix);
            Db.Exec("DELETE FROM NGEN_TEMPLATE_MASTER WHERE LEFT(TEMPLATE_CODE, 4) = @p0", sPrefix);
            Db.Exec("DELETE FROM BLOCK_PREDEFINED_LOV WHERE BLOCK_ID IN (" + sBlocks + ")", sPrefix);
            // The inner select is wrapped in a derived table because MySQL and MariaDB refuse a
            // DELETE whose subquery reads the same table directly.
            Db.Exec("DELETE FROM NGEN_BLOCK_MASTER WHERE BLOCK_ID IN (SELECT BLOCK_ID FROM (" + sBlocks + ") AS B)", sPrefix);
            // Removes the history row the search test stores for its lower-case text.
            Db.Exec("DELETE FROM NGEN_SEARCH_HISTORY WHERE SEARCH_TEXT = 't7m_'");
        }
    }
}
