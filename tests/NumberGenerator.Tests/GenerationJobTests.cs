/*
 * Tests the number generator through the entry points other modules call: `NumberGen` and the
 * windows it opens. They run against a live database, using rows whose ids fall in 9500-9599 or
 * order 9550. Each test seeds blocks in the constructor and templates through `Template`, then
 * calls `NumberGen`. `Modal.Run` stands in for the user: it answers each window as it opens, with
 * actions built by `Steps`. Answers run on `Application.Idle`, and any exception they raise is
 * kept in `oFailure` so the test can assert on it afterwards. `Cleanup` runs before and after each
 * test, so no rows outlive a test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Shared;
using Xunit;
using MessageType = Shared.Enumerators.MessagesDialog.MessageType;

namespace NumberGenerator.Tests
{
    /// <summary>
    /// Number generation as other modules call it (NumberGen and the frmGenerateNumber dialog it
    /// opens), against the running MariaDB (db/start.sh). Blocks and templates 9501-9599 coded
    /// "T7G_", order 9550, logins "t7g_*"; numbers start with "T7G".
    /// </summary>
    public class GenerationJobTests : IDisposable
    {
        /// <summary>
        /// This one `Tools` instance is passed by ref to every `NumberGen` and to the blocks form,
        /// so setting `LoginName` on it changes which login those calls act for.
        /// </summary>
        private Tools oTools = new Tools();

        /// <summary>
        /// xUnit builds a new instance for each test, so this seeding and the `Dispose` cleanup
        /// wrap every test on its own.
        /// </summary>
        public GenerationJobTests()
        {
            // Clears first so rows left by an aborted earlier run do not clash with the fixed ids
            // inserted next.
            Cleanup();
            // These are two manual blocks, one with the default `T7G` and one with no default,
            // plus two numeric autogenerate blocks of length 4 and 3; templates refer to them by
            // `BLOCK_ID`.
            Db.Exec("INSERT INTO NGEN_BLOCK_MASTER (BLOCK_ID, BLOCK_CODE, BLOCK_DESC, BLOCK_TYPE, LENGTH, DATA_TYPE, DEFAULT_VALUE) VALUES " +
                "(9501, 'T7G_FIX', 'T7G fixed', 'Manual', 3, 'Alphabet', 'T7G'), " +
                "(9502, 'T7G_SER', 'T7G serial', 'Autogenerate', 4, 'Numeric', NULL), " +
                "(9503, 'T7G_DEPT', 'T7G department', 'Manual', 6, 'Alphabet', NULL), " +
                "(9504, 'T7G_LOT', 'T7G lot', 'Autogenerate', 3, 'Numeric', NULL)");
        }

        public void Dispose()
        {
            Cleanup();
        }

        #region A: one number

        [Fact]
        public void Generate_with_blHideForm_makes_the_number_silently_asks_nothing_and_opens_nothing_when_a_block_needs_the_user()
        {
            // Template 9501 is the fixed block then the serial running 1 to 99, so its first
            // number is `T7G` plus the 4-digit serial 0001. Template 9502 starts with `T7G_DEPT`,
            // a manual block with no default, so it needs the user.
            Template(9501, "9501,1,1,3,,", "9502,2,2,3,1,99");
            Template(9502, "9503,1,1,3,,", "9502,2,2,3,1,99");
            string sNo = "", sErr = "";
            int iTemplate = 0;
            DataSet oDsUpdateFlag = null;
            // One instance is reused so the later calls see the numbers saved by the first.
            NumberGen oNumberGen = new NumberGen(ref oTools);

            // Passing true for the hide flag makes `Generate` build the number without any window,
            // as the test name states.
            Assert.Equal(1, oNumberGen.Generate(9501, "TEMPLATE", Type.Missing, ref sNo, ref sErr, null, true, ref oDsUpdateFlag, ref iTemplate));
            Assert.Equal("T7G-0001", sNo);
            Assert.Equal(9501, iTemplate);
            // The number is saved at once with `IS_DELETED` 0; no separate commit step is needed.
            Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM NGEN_NUMBER_DETAILS WHERE TEMPLATE_ID = 9501 AND GEN_NO = 'T7G-0001' AND IS_DELETED = 0"));

            // Deleted numbers are not offered, and a template that needs the user gives no number.
            Assert.Equal(1, oNumberGen.UpdateDeletedStatusOfGeneratedNumber(9501, "T7G-0001", 1, ref sErr));
            string sNo2 = "";
            // `Modal.Run` is given no answers here, so any window that opened would appear in
            // `oSeen` and fail the empty check below.
            List<string> oSeen = Modal.Run(() =>
            {
                Assert.Equal(1, oNumberGen.Generate(9501, "TEMPLATE", Type.Missing, ref sNo, ref sErr, null, true, ref oDsUpdateFlag, ref iTemplate));
                Assert.Equal(1, oNumberGen.Generate(9502, "TEMPLATE", Type.Missing, ref sNo2, ref sErr, null, true, ref oDsUpdateFlag, ref iTemplate));
            });
            // After 0001 is marked deleted, the next silent number is 0002, not the deleted 0001.
            // Template 9502 still returns 1 but leaves its number empty and saves nothing.
            Assert.Empty(oSeen);
            Assert.Equal("T7G-0002", sNo);
            Assert.Equal("", sNo2);
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM NGEN_NUMBER_DETAILS WHERE TEMPLATE_ID = 9502"));
        }

        [Fact]
        public void Generate_opens_the_dialog_when_a_block_needs_the_user_and_returns_the_number_made_from_the_value_entered()
        {
            // `T7G_DEPT` is in row 0 of the block grid and has no default, so the dialog must ask
            // for its value.
            Template(9503, "9503,1,1,3,,", "9501,2,2,3,,");
            string sNo = "", sErr = "", sPreview = null;
            int iTemplate = 0;
            DataSet oDsUpdateFlag = null;

            // The first answer goes to `frmGenerateNumber`. Its value button opens a second window
            // modally, and the second answer types `ENG` there. Only once that window closes does
            // the first answer go on to read the preview and press OK.
            List<string> oSeen = Modal.Run(() =>
                new NumberGen(ref oTools).Generate(9503, "TEMPLATE", Type.Missing, ref sNo, ref sErr, null, false, ref oDsUpdateFlag, ref iTemplate),
                Steps(f => PressValueButton(f, 0),
                    f => sPreview = Modal.Find<TextBox>(f, "txtGenNo").Text,
                    f => Modal.Find<Button>(f, "btnOk").PerformClick()),
                Steps(f => Modal.Find<TextBox>(f, "txtValue").Text = "ENG", Modal.Press("OK")));

            // The window list is joined into the message so a failed answer shows which windows
            // actually opened.
            Assert.True(oFailure == null, oFailure + " | " + string.Join(" ## ", oSeen));
            // Exactly two windows: the generate dialog and the value entry, with no message box in
            // between.
            Assert.Equal(2, oSeen.Count);
            // The preview already holds the typed value before OK, and OK saves that same text as
            // the number.
            Assert.Equal("ENG-T7G", sPreview);
            Assert.Equal("ENG-T7G", sNo);
            Assert.Equal(9503, iTemplate);
            Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM NGEN_NUMBER_DETAILS WHERE TEMPLATE_ID = 9503 AND GEN_NO = 'ENG-T7G'"));
        }

        [Fact]
        public void The_dialog_opens_on_a_template_whose_first_block_is_an_LOV_with_no_message()
        {
            // Block 9505 is inserted with no `DEFAULT_VALUE`, unlike the seeded blocks.
            Db.Exec("INSERT INTO NGEN_BLOCK_MASTER (BLOCK_ID, BLOCK_CODE, BLOCK_DESC, BLOCK_TYPE, LENGTH, DATA_TYPE) VALUES (9505, 'T7G_LOV', 'T7G discipline', 'LOV', 3, 'Alphabet')");
            Template(9505, "9505,1,1,3,,", "9501,2,2,3,,");
            string sNo = "", sErr = "";
            int iTemplate = 0;
            DataSet oDsUpdateFlag = null;

            List<string> oSeen = Modal.Run(() =>
                new NumberGen(ref oTools).Generate(9505, "TEMPLATE", Type.Missing, ref sNo, ref sErr, null, false, ref oDsUpdateFlag, ref iTemplate));

            // Only the dialog itself appears; no message box comes before or after it when the
            // first block is `LOV`.
            Assert.Single(oSeen);
        }

        [Fact]
        public void The_dialog_preview_puts_the_blocks_and_their_separators_in_DISPLAY_ORDER()
        {
            // T7G_DEPT comes first by POSITION, T7G_FIX first by DISPLAY_ORDER; T7G_DEPT, last
            // shown, has no separator.
            Template(9504, "9503,1,2,-1,,", "9501,2,1,0,,");
            // `sPreview` starts as null so the equality check fails if the step that reads it
            // never ran.
            string sNo = "", sErr = "", sPreview = null;
            int iTemplate = 0;
            DataSet oDsUpdateFlag = null;

            // Cancel closes the dialog once the preview has been read; only the preview text is
            // checked.
            Modal.Run(() =>
                new NumberGen(ref oTools).Generate(9504, "TEMPLATE", Type.Missing, ref sNo, ref sErr, null, false, ref oDsUpdateFlag, ref iTemplate),
                Steps(f => PressValueButton(f, 0),
                    f => sPreview = Modal.Find<TextBox>(f, "txtGenNo").Text,
                    f => Modal.Find<Button>(f, "btnCancel").PerformClick()),
                Steps(f => Modal.Find<TextBox>(f, "txtValue").Text = "ENG", Modal.Press("OK")));

            Assert.True(oFailure == null, oFailure + "");
            // `DISPLAY_ORDER` puts `T7G` before `ENG` even though `POSITION` puts `ENG` first.
            Assert.Equal("T7G/ENG", sPreview);
        }

        #endregion

        #region B: several numbers

        [Fact]
        public void Generate_with_a_count_makes_that_many_numbers_in_Tables_1_and_refuses_a_count_without_an_autogenerate_block()
        {
            // Template 9505 has the serial block and so can make a run of numbers; 9506 has only
            // manual blocks.
            Template(9505, "9501,1,1,3,,", "9502,2,2,3,1,99");
            Template(9506, "9501,1,1,3,,", "9503,2,2,3,,");
            string sErr = "";
            int iTemplate = 0;
            DataSet oDsUpdateFlag = null;

            // This overload takes the order 9550 and a count of 3 and fills `oDsUpdateFlag`
            // instead of a single string.
            Modal.Run(() =>
                new NumberGen(ref oTools).Generate(9505, "TEMPLATE", 9550, 3, null, Type.Missing, ref oDsUpdateFlag, ref sErr, ref iTemplate),
                // OK on the Deleted Numbers tab with no number picked takes nothing and keeps the dialog
                Steps(f => Modal.Find<TabControl>(f, "tbGenerate").SelectedIndex = 1,
                    f => Modal.Find<Button>(f, "btnOk").PerformClick(),
                    f => { Assert.Equal(DialogResult.None, f.DialogResult); Modal.Find<TabControl>(f, "tbGenerate").SelectedIndex = 0; },
                    f => PressValueButton(f, 1),
                    f => Modal.Find<Button>(f, "btnOk").PerformClick()));

            Assert.True(oFailure == null, oFailure + "");
            Assert.Equal(9505, iTemplate);
            // Each row of `Tables[1]` reads index|order|template|number|flag, with the serial
            // going up by one per row from 0001 to 0003.
            Assert.Equal(new[] { "0|9550|9505|T7G-0001|0", "1|9550|9505|T7G-0002|0", "2|9550|9505|T7G-0003|0" },
                oDsUpdateFlag.Tables[1].Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray());
            Assert.Equal(3, Db.Count("SELECT COUNT(*) FROM NGEN_NUMBER_DETAILS WHERE TEMPLATE_ID = 9505 AND GEN_NO IN ('T7G-0001', 'T7G-0002', 'T7G-0003')"));

            oDsUpdateFlag = null;
            // The first window gets an empty answer. The second, which carries the refusal
            // message, is answered OK.
            List<string> oSeen = Modal.Run(() =>
                new NumberGen(ref oTools).Generate(9506, "TEMPLATE", 9550, 3, null, Type.Missing, ref oDsUpdateFlag, ref sErr, ref iTemplate),
                f => { }, Modal.Press("OK"));

            // `oSeen[1]` shows each window is recorded as "title | text", which lets the message
            // be compared against `M_2233` from the message manager.
            Assert.Equal(2, oSeen.Count);
            Assert.Equal("Number Generator | " + WMsg.MsgManager.GetMessage("M_2233"), oSeen[1]);
            // No `Tables[1]` is built when the count is refused, and no number rows are saved.
            Assert.True(oDsUpdateFlag.Tables.Count < 2);
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM NGEN_NUMBER_DETAILS WHERE TEMPLATE_ID = 9506"));
        }

        #endregion

        #region E: deleted numbers

        [Fact]
        public void A_deleted_number_is_picked_and_restored_through_the_dialog_and_the_Update_Status_queue()
        {
            Template(9507, "9501,1,1,3,,", "9502,2,2,3,1,99");
            string sNo = "", sErr = "", sPicked = "";
            int iTemplate = 0;
            DataSet oDsUpdateFlag = null;
            NumberGen oNumberGen = new NumberGen(ref oTools);
            // Three silent calls save `T7G-0001`, `T7G-0002` and `T7G-0003`.
            for (int i = 0; i < 3; i++)
                oNumberGen.Generate(9507, "TEMPLATE", Type.Missing, ref sNo, ref sErr, null, true, ref oDsUpdateFlag, ref iTemplate);
            // Freshly made numbers are not deleted, so the template reports none until one is
            // marked.
            Assert.False(oNumberGen.HasDeletedNumbers(9507));

            Assert.Equal(1, oNumberGen.UpdateDeletedStatusOfGeneratedNumber(9507, "T7G-0001", 1, ref sErr));
            Assert.Equal(1, oNumberGen.UpdateDeletedStatusOfGeneratedNumber(9507, "T7G-0002", 1, ref sErr));
            Assert.True(oNumberGen.HasDeletedNumbers(9507));

            // The pick dialog lists the template's deleted numbers; the user picks the second.
            Modal.Run(() => oNumberGen.GetDeletedNumbers(13, 9507, ref sPicked, ref sErr),
                Steps(f => SelectRow(f, "xtlDelNumbers", "GEN_NO", "T7G-0002"), Modal.Press("OK")));
            // `oFailure` is checked before the result, so a failed grid pick is reported instead
            // of an empty string.
            Assert.True(oFailure == null, oFailure + "");
            // Picking in this dialog only returns the number; `IS_DELETED` stays 1, which is
            // checked further down.
            Assert.Equal("T7G-0002", sPicked);

            // Generate asks about the deleted numbers; Yes opens them, the user restores T7G-0002.
            sNo = "";
            oDsUpdateFlag = null;
            // With the hide flag false, the deleted numbers lead to a Yes/No question first. Yes
            // opens the dialog, where the pick in `grdDelNos` becomes the number.
            List<string> oSeen = Modal.Run(() =>
                Assert.Equal(1, oNumberGen.Generate(9507, "TEMPLATE", Type.Missing, ref sNo, ref sErr, null, false, ref oDsUpdateFlag, ref iTemplate)),
                Steps(Modal.Press("Yes")),
                Steps(f => SelectRow(f, "grdDelNos", "GEN_NO", "T7G-0002"), f => Modal.Find<Button>(f, "btnOk").PerformClick()));

            Assert.True(oFailure == null, oFailure + " | " + string.Join(" ## ", oSeen));
            Assert.Equal(2, oSeen.Count);
            Assert.Equal("T7G-0002", sNo);
            Assert.Equal(9507, iTemplate);
            // `Db.Count` here reads the flag value itself. It is still 1 after `Generate`, because
            // the restore is only queued in `oDsUpdateFlag`.
            Assert.Equal(1, Db.Count("SELECT IS_DELETED FROM NGEN_NUMBER_DETAILS WHERE TEMPLATE_ID = 9507 AND GEN_NO = 'T7G-0002'"));
            // `Update_Status` applies the queued restore from the DataSet that `Generate` filled;
            // without this call `T7G-0002` would stay deleted.
            Assert.Equal(1, oNumberGen.Update_Status(oDsUpdateFlag));
            Assert.Equal(0, Db.Count("SELECT IS_DELETED FROM NGEN_NUMBER_DETAILS WHERE TEMPLATE_ID = 9507 AND GEN_NO = 'T7G-0002'"));

            // `T7G-0001` is still deleted, so the template still has deleted numbers until that
            // flag is set back to 0.
            Assert.True(oNumberGen.HasDeletedNumbers(9507));
            Assert.Equal(1, oNumberGen.UpdateDeletedStatusOfGeneratedNumber(9507, "T7G-0001", 0, ref sErr));
            Assert.False(oNumberGen.HasDeletedNumbers(9507));
        }

        #endregion

        #region F: the owner of a number

        [Fact]
        public void Update_ObjectInfo_records_the_owner_on_the_number_and_a_deleted_owner_frees_it_by_object_type()
        {
            Template(9508, "9501,1,1,3,,", "9502,2,2,3,1,99");
            string sNo = "", sErr = "";
            int iTemplate = 0;
            DataSet oDsUpdateFlag = null;
            NumberGen oNumberGen = new NumberGen(ref oTools);
            oNumberGen.Generate(9508, "TEMPLATE", Type.Missing, ref sNo, ref sErr, null, true, ref oDsUpdateFlag, ref iTemplate);

            // The returned row shows `DOCUMENT` stored as `OBJ_TYPE` 0 and the owner id 9577, with
            // the number left undeleted.
            Assert.Equal(1, oNumberGen.Update_ObjectInfo(9508, "T7G-0001", 9577, NucleusEnumerators.Nucleus_Objects.DOCUMENT));
            Assert.Equal("0|9577|0", RowText(Db.Query("SELECT OBJ_TYPE, OBJECT_ID, IS_DELETED FROM NGEN_NUMBER_DETAILS WHERE TEMPLATE_ID = 9508 AND GEN_NO = 'T7G-0001'").Rows[0]));
            // A number that was never generated gives -1 and writes nothing.
            Assert.Equal(-1, oNumberGen.Update_ObjectInfo(9508, "T7G-0099", 9577, NucleusEnumerators.Nucleus_Objects.DOCUMENT));

            // This overload finds the number by object type and number text instead of template
            // id, yet it marks the template 9508 row deleted.
            Assert.Equal(1, oNumberGen.UpdateDeletedStatusOfGeneratedNumber(NumberGen.ObjectType.DOCUMENT_NUMBER, "T7G-0001", 1, ref sErr));
            Assert.True(oNumberGen.HasDeletedNumbers(9508));
        }

        #endregion

        #region I: autogenerate blocks of an order and transmittal type

        [Fact]
        public void The_autogenerate_blocks_of_an_order_come_with_their_start_and_a_start_past_the_end_is_refused_until_corrected()
        {
            // Template 9509 has two autogenerate blocks: 9502, ending at 99, and 9504, ending at
            // 500.
            Template(9509, "9501,1,1,3,,", "9502,2,2,3,1,99", "9504,3,3,3,1,500");
            // Only block 9502 gets a start for order 9550 and transmittal `T7G`, and that start of
            // 120 lies past its end of 99.
            Db.Exec("INSERT INTO ORDER_TRANS_AUTO_GEN_VALUES (ORDER_ID, TRANS_TYPE_CODE, NUM_TEMPLATE_ID, BLK_ID, START_SERIAL_NO) VALUES (9550, 'T7G', 9509, 9502, 120)");
            NumberGen oNumberGen = new NumberGen(ref oTools);
            DataSet oDsBlocks = null, oDsErr = new DataSet();
            string sErr = "";

            // Rows are sorted by `BLOCK_ID` before comparison so the check does not depend on
            // query order. The lot block has no start row, so its `DBNull` start joins as an empty
            // field.
            Assert.Equal(1, oNumberGen.GetListofAutoGenBlocks(9509, 9550, "T7G", ref oDsBlocks, ref sErr));
            Assert.Equal(new[] { "T7G_SER|99|120", "T7G_LOT|500|" },
                oDsBlocks.Tables[0].Rows.Cast<DataRow>().OrderBy(r => r["BLOCK_ID"]).Select(r => r["BLOCK_CODE"] + "|" + r["END_NO"] + "|" + r["START_SERIAL_NO"]).ToArray());

            // The check runs on a copy, because it takes the DataSet by ref, so the form still
            // gets the list that `GetListofAutoGenBlocks` returned.
            DataSet oDsCopy = oDsBlocks.Copy();
            // 120 > 99 fails, so -1 is returned and the `ERROR` table names only `T7G_SER`;
            // `T7G_LOT` with no start is not listed.
            Assert.Equal(-1, oNumberGen.ValidateStartNumberForAutoGenBlocks(ref oDsCopy, ref oDsErr, ref sErr));
            Assert.Equal(new[] { "T7G_SER|99|120" }, oDsErr.Tables["ERROR"].Rows.Cast<DataRow>()
                .Select(r => r["Block Code"] + "|" + r["Block End Number"] + "|" + r["Block Start Serial Number"]).ToArray());

            // The list window refuses OK (No to the details), the user lowers the start to 50.
            frmListofAutogeneratedBlocks oForm = new frmListofAutogeneratedBlocks("T7G 9509", 9509, oDsBlocks, ref oTools);
            // The first OK brings up a second window, which is answered No. The start is then
            // lowered to 50 in the spin editor and the second OK closes the form.
            List<string> oSeen = Modal.Run(() => oForm.ShowDialog(),
                Steps(f => Modal.Find<Button>(f, "btnOK").PerformClick(),
                    f => SetSpinCell(f, "grdAutogeneratedBlocks", "BLOCK_ID", "9502", "START_SERIAL_NO", 50),
                    f => Modal.Find<Button>(f, "btnOK").PerformClick()),
                Steps(Modal.Press("No")));

            Assert.True(oFailure == null, oFailure + " | " + string.Join(" ## ", oSeen));
            Assert.Equal(2, oSeen.Count);
            // The form's `AutogenBlocks` keeps 50 for 9502 and gives 0 to 9504, whose start was
            // empty.
            Assert.Equal(new[] { "9502|50", "9504|0" },
                oForm.AutogenBlocks.Tables[0].Rows.Cast<DataRow>().OrderBy(r => r["BLOCK_ID"]).Select(r => r["BLOCK_ID"] + "|" + r["START_SERIAL_NO"]).ToArray());
        }

        #endregion

        #region J: don't show again

        [Fact]
        public void The_dont_show_again_choice_is_kept_per_login_template_and_message()
        {
            NumberGen oNumberGen = new NumberGen(ref oTools);
            bool bYes = false;
            // The remembered choice is keyed by this login, so changing it below starts a fresh
            // setting.
            oTools.LoginName = "t7g_a";

            // Checking `chkMappDisabled` before Yes makes this answer stick for later calls.
            List<string> oSeen = Modal.Run(() =>
                Assert.Equal(1, oNumberGen.ShowRememberMessage(false, MessageType.NumberGenerator_Template_with_deleted_numbers, 9510, ref bYes)),
                Steps(f => Modal.Find<CheckBox>(f, "chkMappDisabled").Checked = true, Modal.Press("Yes")));
            Assert.True(oFailure == null, oFailure + "");
            Assert.Single(oSeen);
            Assert.True(bYes);
            // The template-with-deleted-numbers message is stored in `DELETED_NUMBERS_MSG`; the
            // other column stays 0.
            Assert.Equal("1|0", RowText(Db.Query("SELECT DELETED_NUMBERS_MSG, DELETED_NUMBERS_SWITCH_MSG FROM NGEN_MESSAGE_SETTING WHERE LOGIN_NAME = 't7g_a' AND TMPL_ID = 9510").Rows[0]));

            // Not asked again: the answer is No.
            oSeen = Modal.Run(() =>
                Assert.Equal(1, oNumberGen.ShowRememberMessage(false, MessageType.NumberGenerator_Template_with_deleted_numbers, 9510, ref bYes)));
            // No window this time: the call still returns 1 but gives `bYes` false, not the Yes
            // that was remembered.
            Assert.Empty(oSeen);
            Assert.False(bYes);

            // Another message of the same login and template is still asked, and kept on the same row.
            oSeen = Modal.Run(() => oNumberGen.ShowRememberMessage(false, MessageType.YesNoCancel, 9510, ref bYes),
                Steps(f => Modal.Find<CheckBox>(f, "chkMappDisabled").Checked = true, Modal.Press("Yes")));
            Assert.Single(oSeen);
            // `YesNoCancel` is stored in `DELETED_NUMBERS_SWITCH_MSG` on the same login and
            // template row, so both flags now read 1.
            Assert.Equal("1|1", RowText(Db.Query("SELECT DELETED_NUMBERS_MSG, DELETED_NUMBERS_SWITCH_MSG FROM NGEN_MESSAGE_SETTING WHERE LOGIN_NAME = 't7g_a' AND TMPL_ID = 9510").Rows[0]));

            // Another login is asked.
            oTools.LoginName = "t7g_b";
            // Login `t7g_b` has no row yet, so the question is asked again.
            oSeen = Modal.Run(() => oNumberGen.ShowRememberMessage(false, MessageType.NumberGenerator_Template_with_deleted_numbers, 9510, ref bYes),
                Steps(Modal.Press("No")));
            Assert.True(oFailure == null, oFailure + "");
            Assert.Single(oSeen);
            Assert.False(bYes);
            // Answering without checking the box still writes a row, with both flags at 0.
            Assert.Equal("0|0", RowText(Db.Query("SELECT DELETED_NUMBERS_MSG, DELETED_NUMBERS_SWITCH_MSG FROM NGEN_MESSAGE_SETTING WHERE LOGIN_NAME = 't7g_b' AND TMPL_ID = 9510").Rows[0]));
        }

        #endregion

        #region Helpers

        /// <summary>
        /// A template of module 13 with detail rows "BLOCK_ID,POSITION,DISPLAY_ORDER,SEPERATOR,START_NO,END_NO".
        /// </summary>
        private void Template(int iTemplateId, params string[] sDetails)
        {
            // `NO_OF_BLOCKS` is the number of detail strings, and module 13 is the module that
            // `GetDeletedNumbers(13, ...)` is called with.
            Db.Exec("INSERT INTO NGEN_TEMPLATE_MASTER (TEMPLATE_ID, TEMPLATE_CODE, TEMPLATE_DESC, MODULE_ID, NO_OF_BLOCKS) VALUES (" + iTemplateId + ", 'T7G_" + iTemplateId + "', 'T7G " + iTemplateId + "', 13, " + sDetails.Length + ")");
            foreach (string sDetail in sDetails)
            {
                // Empty fields become SQL NULL. For example "9501,1,1,3,," splits into six parts,
                // ending in two NULLs for `START_NO` and `END_NO`, while "9502,2,2,3,1,99" gives a
                // serial from 1 to 99.
                string[] s = sDetail.Split(',').Select(v => v == "" ? "NULL" : v).ToArray();
                Db.Exec("INSERT INTO NGEN_TEMPLATE_DETAILS (TEMPLATE_ID, BLOCK_ID, POSITION, DISPLAY_ORDER, SEPERATOR, IS_INDEPENDENT, START_NO, END_NO, NEXT_NO) VALUES (" +
                    iTemplateId + "," + s[0] + "," + s[1] + "," + s[2] + "," + s[3] + ", 1," + s[4] + "," + s[5] + ", 0)");
            }
        }

        /// <summary>
        /// An answer given as a user would, a step at a time once the window is idle (so the
        /// windows a step opens get the next answers). A step that throws, or a window still
        /// open after the last step, closes the window and is reported in oFailure.
        /// </summary>
        private Action<Form> Steps(params Action<Form>[] oSteps)
        {
            // Each window gets its own queue, so the answers of one window never consume steps
            // meant for another.
            return f => NextStep(f, new Queue<Action<Form>>(oSteps));
        }

        private void NextStep(Form oForm, Queue<Action<Form>> oSteps)
        {
            // The handler is declared before it is assigned so the lambda can unsubscribe itself.
            EventHandler oIdle = null;
            oIdle = (s, e) =>
            {
                // Unsubscribes before running the step: a step that opens a modal window runs a
                // nested message loop that raises `Idle` again, and the same step would otherwise
                // run twice.
                Application.Idle -= oIdle;
                try
                {
                    // A step that opens a window returns only after that window closes, so the
                    // next step sees the state it left behind.
                    oSteps.Dequeue()(oForm);
                    // The next step waits for the next idle moment, after the window has handled
                    // what this step triggered.
                    if (oSteps.Count > 0)
                        NextStep(oForm, oSteps);
                    else if (oForm.Visible)
                        throw new Exception(oForm.Name + " is still open.");
                }
                catch (Exception ex)
                {
                    // Only the first failure is kept; later ones are usually a result of it.
                    oFailure = oFailure ?? ex;
                    // `Abort` ends the modal window so `Modal.Run` returns instead of hanging on a
                    // window no answer will close.
                    oForm.DialogResult = DialogResult.Abort;
                }
            };
            Application.Idle += oIdle;
        }

        /// <summary>
        /// What went wrong in an answer.
        /// </summary>
        private Exception oFailure;

        /// <summary>
        /// Clicks the value button of the row's block in frmGenerateNumber's block grid.
        /// </summary>
        private static void PressValueButton(Form oForm, int iRow)
        {
            // The named control wraps the grid, so the first `DataGridView` inside it is used.
            DataGridView dgv = Modal.Find<Control>(oForm, "grdctrlSelectedBlks").Controls.OfType<DataGridView>().First();
            int iCol = dgv.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == "BLK_NEW_VALUE").Index;
            dgv.CurrentCell = dgv[iCol, iRow];
            // `BeginEdit` creates the editing control, whose non-`TextBox` child is the button.
            dgv.BeginEdit(false);
            Control oButton = dgv.EditingControl.Controls.Cast<Control>().First(c => !(c is TextBox));
            // `OnClick` is protected on `Control` and this child need not be a `Button` with
            // `PerformClick`, so it is called by reflection. Any window the click opens runs
            // modally inside this call.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oButton, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Clicks the row of the grid (or list) whose sField shows sValue.
        /// </summary>
        private static void SelectRow(Form oForm, string sGrid, string sField, string sValue)
        {
            // The column is found by `DataPropertyName`, so the lookup does not depend on column
            // order or header text.
            DataGridView dgv = Modal.Find<Control>(oForm, sGrid).Controls.OfType<DataGridView>().First();
            int iCol = dgv.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == sField).Index;
            // `First` throws when no row shows `sValue`. Inside a step that becomes `oFailure` and
            // closes the window.
            int iRow = dgv.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(dgv[iCol, r.Index].Value) == sValue).Index;
            dgv.CurrentCell = dgv[iCol, iRow];
        }

        /// <summary>
        /// Types a number into the spin editor of sField in the row whose sKeyField shows sKey.
        /// </summary>
        private static void SetSpinCell(Form oForm, string sGrid, string sKeyField, string sKey, string sField, decimal dValue)
        {
            DataGridView dgv = Modal.Find<Control>(oForm, sGrid).Controls.OfType<DataGridView>().First();
            int iKey = dgv.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == sKeyField).Index;
            int iCol = dgv.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == sField).Index;
            int iRow = dgv.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(dgv[iKey, r.Index].Value) == sKey).Index;
            dgv.CurrentCell = dgv[iCol, iRow];
            // `BeginEdit` is needed before the spin editor exists under `EditingControl`.
            dgv.BeginEdit(false);
            // Sets `Value` on the first `NumericUpDown` found under the editing control.
            Modal.All(dgv.EditingControl).OfType<NumericUpDown>().First().Value = dValue;
        }

        private static string RowText(DataRow oRow)
        {
            // `DBNull` fields become empty text, so a null in the middle shows as "||".
            return string.Join("|", oRow.ItemArray);
        }

        private void Cleanup()
        {
            // Rows that refer to templates or blocks are deleted first, and the block master last.
            // The ranges cover every id used here, 9501-9599.
            Db.Exec("DELETE FROM NGEN_MESSAGE_SETTING WHERE TMPL_ID BETWEEN 9500 AND 9599");
            Db.Exec("DELETE FROM NGEN_AUTO_COUNTERS WHERE TEMPLATE_ID BETWEEN 9500 AND 9599");
            Db.Exec("DELETE FROM NGEN_NUMBER_DETAILS WHERE TEMPLATE_ID BETWEEN 9500 AND 9599");
            Db.Exec("DELETE FROM NGEN_BLOCK_LINKS WHERE TEMPLATE_ID BETWEEN 9500 AND 9599");
            Db.Exec("DELETE FROM NGEN_TEMPLATE_DETAILS WHERE TEMPLATE_ID BETWEEN 9500 AND 9599");
            Db.Exec("DELETE FROM NGEN_TEMPLATE_MASTER WHERE TEMPLATE_ID BETWEEN 9500 AND 9599");
            Db.Exec("DELETE FROM ORDER_TRANS_AUTO_GEN_VALUES WHERE ORDER_ID = 9550");
            // Blocks go last, after every template detail that could still point at them.
            Db.Exec("DELETE FROM NGEN_BLOCK_MASTER WHERE BLOCK_ID BETWEEN 9500 AND 9599");
        }

        #endregion
    }
}
