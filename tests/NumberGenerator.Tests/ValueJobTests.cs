/*
 * Drives each block-value picker of NumberGen through its real dialogs against the database. The
 * constructor seeds a seven-block template, and Cleanup removes it before and after every fact.
 * Each fact clones the blocks' rows the way the generating form does. It runs the picker under
 * Modal.Run with an Answer callback that clicks the toolbar buttons, fills the entry dialogs
 * through Entry and records any exception. Then it checks the value returned by ref, what the grid
 * showed, how many windows each click opened and what ended up in the list tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Shared;
using Xunit;

namespace NumberGenerator.Tests
{
    /// <summary>
    /// The value pickers of a template's blocks (NumberGen.SelectIndependentLOV, SelectDependentLOV,
    /// SelectWrenchValues, SelectManualEntry), opened as frmGenerateNumber opens them, against the
    /// running MariaDB (db/start.sh). Blocks 9601-9607 and template 9601, coded "T7V_".
    /// </summary>
    public class ValueJobTests : IDisposable
    {
        /// <summary>
        /// The block IDs match the BLOCK_ID values seeded below. TEMPLATE and DEPT share 9601, but
        /// one is a template ID and the other a block ID.
        /// </summary>
        private const int TEMPLATE = 9601, DEPT = 9601, LOVA = 9602, LOVN = 9603, WRI = 9604, WRD = 9605, MAN = 9606, MANN = 9607;
        private Tools oTools = new Tools();

        /// <summary>
        /// Cleanup runs first, so rows left by an aborted run cannot break the inserts that follow.
        /// </summary>
        public ValueJobTests()
        {
            Cleanup();
            // WRI carries its own QUERY with two rows. WRD has no QUERY, so its values must come
            // from the template's DEPENDENT_QUERY. LOVN and MANN are Numeric, and the LENGTH
            // values 3 and 6 later bound the picked values.
            Db.Exec("INSERT INTO NGEN_BLOCK_MASTER (BLOCK_ID, BLOCK_CODE, BLOCK_DESC, BLOCK_TYPE, LENGTH, DATA_TYPE, QUERY) VALUES " +
                "(9601, 'T7V_DEPT', 'T7V department', 'Manual', 3, 'Alphabet', NULL), " +
                "(9602, 'T7V_LOVA', 'T7V discipline', 'LOV', 3, 'Alphabet', NULL), " +
                "(9603, 'T7V_LOVN', 'T7V area', 'LOV', 3, 'Numeric', NULL), " +
                "(9604, 'T7V_WRI', 'T7V site', 'WRENCH', 3, 'Alphabet', 'SELECT ''ENGX'' AS CODE, ''Engineering'' AS NAME UNION ALL SELECT ''CIVX'', ''Civil'''), " +
                "(9605, 'T7V_WRD', 'T7V unit', 'WRENCH', 6, 'Alphabet', NULL), " +
                "(9606, 'T7V_MAN', 'T7V free text', 'Manual', 4, 'Alphabet', NULL), " +
                "(9607, 'T7V_MANN', 'T7V free number', 'Manual', 3, 'Numeric', NULL)");
            Db.Exec("INSERT INTO NGEN_TEMPLATE_MASTER (TEMPLATE_ID, TEMPLATE_CODE, TEMPLATE_DESC, MODULE_ID, NO_OF_BLOCKS) VALUES (9601, 'T7V_ALL', 'T7V pickers', 13, 7)");
            // LOVN and WRD are the two blocks marked not independent. WRD's DEPENDENT_QUERY holds
            // the <#T7V_DEPT#> tag, so with the department set to ENG it lists ENG-01 and ENG-02.
            Db.Exec("INSERT INTO NGEN_TEMPLATE_DETAILS (TEMPLATE_ID, BLOCK_ID, POSITION, DISPLAY_ORDER, IS_INDEPENDENT, SEPERATOR, DEPENDENT_QUERY) VALUES " +
                "(9601, 9601, 1, 1, 1, 3, NULL), (9601, 9602, 2, 2, 1, 3, NULL), (9601, 9603, 3, 3, 0, 3, NULL), (9601, 9604, 4, 4, 1, 3, NULL), " +
                "(9601, 9605, 5, 5, 0, 3, '*SELECT CONCAT(''<#T7V_DEPT#>'', ''-01'') AS CODE, ''first'' AS NAME UNION ALL SELECT CONCAT(''<#T7V_DEPT#>'', ''-02''), ''second'''), " +
                "(9601, 9606, 6, 6, 1, 3, NULL), (9601, 9607, 7, 7, 1, 3, NULL)");
            // The links make the department block the block that both LOVN and WRD depend on.
            Db.Exec("INSERT INTO NGEN_BLOCK_LINKS (TEMPLATE_ID, BLOCK_ID, DEPENDENT_BLOCK_ID) VALUES (9601, 9603, 9601), (9601, 9605, 9601)");
        }

        /// <summary>
        /// Runs after each fact, so the shared tables end clean even when an assertion fails.
        /// </summary>
        public void Dispose()
        {
            Cleanup();
        }

        [Fact]
        public void Independent_LOV_value_is_added_edited_removed_and_picked()
        {
            // The ID is kept so the check at the end can show that the edit changed the row in
            // place rather than replacing it.
            int iAaa = StoreLov(LOVA, "AAA", "Alpha", null);
            StoreLov(LOVA, "BBB", "Beta", null);
            DataSet oDsClone = Clone(SelectedBlocks(), LOVA);
            string sLOV = "", sErr = "";
            string[] sShown = null;
            int[] iWindows = null;
            Exception oFault = null;

            int iRet = 0;
            // Within the answer, buttons 2, 3, 4 and 1 act as add, edit, remove and select. Each
            // inner Modal.Run counts the windows that opened during one click.
            Modal.Run(() => iRet = new NumberGen(ref oTools).SelectIndependentLOV(ref oDsClone, ref sLOV, ref sErr), Answer(f =>
            {
                DataGridView dgvLov = List(f, "grdctrlLOV");
                int iAdd = Modal.Run(() => Tool(f, "toolStripButton2").PerformClick(), Entry("Gamma", "CCC")).Count;
                Focus(dgvLov, "AAA");
                int iEdit = Modal.Run(() => Tool(f, "toolStripButton3").PerformClick(), Entry("Alpha two")).Count;
                Focus(dgvLov, "BBB");
                int iRemove = Modal.Run(() => Tool(f, "toolStripButton4").PerformClick(), Modal.Press("Yes")).Count;
                // Read after the remove and before the select. BBB is gone, AAA shows its new
                // description, and CCC has been added.
                sShown = Texts(dgvLov);
                Focus(dgvLov, "CCC");
                int iSelect = Modal.Run(() => Tool(f, "toolStripButton1").PerformClick()).Count;
                iWindows = new[] { iAdd, iEdit, iRemove, iSelect };
            }, e => oFault = e));

            Assert.Null(oFault);
            // One entry dialog each for add and edit, the confirmation for remove, no message.
            Assert.Equal(new[] { 1, 1, 1, 0 }, iWindows);
            Assert.Equal(1, iRet);
            Assert.Equal("CCC", sLOV);
            Assert.Equal(new[] { "Alpha two|AAA", "Gamma|CCC" }, sShown);
            Assert.Equal(new[] { "AAA|Alpha two", "CCC|Gamma" }, Lov(LOVA));
            // The unchanged NGEN_LIST_ID shows that the edit updated the existing row.
            Assert.Equal(iAaa, Convert.ToInt32(Db.Query("SELECT NGEN_LIST_ID FROM NGEN_LIST_VALUES WHERE VALUE = 'AAA' AND BLOCK_ID = @p0", LOVA).Rows[0][0]));
        }

        [Fact]
        public void Dependent_LOV_value_is_stored_for_the_dependent_blocks_values_edited_removed_and_picked()
        {
            // Only "12" is tied to ENG, so with the department set to ENG it is the only value
            // expected on first display. "7", tied to CIV, must stay hidden and untouched.
            StoreLov(LOVN, "7", "Seven civil", "CIV");
            StoreLov(LOVN, "12", "Twelve", "ENG");
            DataSet oDsBlocks = SelectedBlocks();
            // Stands in for the user having picked ENG in the department block. AcceptChanges
            // leaves the row unchanged before it is cloned.
            oDsBlocks.Tables[0].Rows.Find(DEPT)["BLK_NEW_VALUE"] = "ENG";
            oDsBlocks.AcceptChanges();
            DataSet oDsClone = Clone(oDsBlocks, LOVN), oDsDepClone = Clone(oDsBlocks, DEPT);
            string sLOV = "", sErr = "";
            string[] sFirst = null, sShown = null, sDepBlocks = null;
            int[] iWindows = null;
            Exception oFault = null;

            int iRet = 0;
            Modal.Run(() => iRet = new NumberGen(ref oTools).SelectDependentLOV(ref oDsClone, ref oDsDepClone, ref sLOV, ref sErr), Answer(f =>
            {
                DataGridView dgvLov = List(f, "xtlClassType"), dgvDep = List(f, "xtlDepBlock");
                sDepBlocks = Texts(dgvDep);
                sFirst = Texts(dgvLov);
                // LOVN is Numeric, so the value goes into the spinner rather than a text box.
                int iAdd = Modal.Run(() => Tool(f, "toolStripButton2").PerformClick(), Entry("Three", dValue: 3)).Count;
                Focus(dgvLov, "12");
                int iEdit = Modal.Run(() => Tool(f, "toolStripButton3").PerformClick(), Entry("Twelve two")).Count;
                sShown = Texts(dgvLov);
                Focus(dgvLov, "12");
                // No answer is passed, because removing here opens no confirmation (0 windows
                // expected).
                int iRemove = Modal.Run(() => Tool(f, "toolStripButton4").PerformClick()).Count;
                Focus(dgvLov, "3");
                int iSelect = Modal.Run(() => Tool(f, "toolStripButton1").PerformClick()).Count;
                iWindows = new[] { iAdd, iEdit, iRemove, iSelect };
            }, e => oFault = e));

            Assert.Null(oFault);
            // One entry dialog each for add and edit; remove asks nothing here; no message.
            Assert.Equal(new[] { 1, 1, 0, 0 }, iWindows);
            Assert.Equal(1, iRet);
            Assert.Equal("3", sLOV);
            Assert.Equal(new[] { "ENG|T7V department" }, sDepBlocks);
            Assert.Equal(new[] { "Twelve|12" }, sFirst);
            Assert.Equal(new[] { "Twelve two|12", "Three|3" }, sShown);
            // "3" was stored with the department value ENG, "12" was removed, and "7" kept CIV.
            // The ORDER BY on VALUE puts "3" before "7".
            Assert.Equal(new[] { "3|Three|9601=ENG", "7|Seven civil|9601=CIV" }, Db.Query("SELECT L.VALUE, L.DESCRIPTION, D.BLOCK_ID, D.VALUE FROM NGEN_LIST_VALUES L " +
                "LEFT JOIN NGEN_LIST_DEPENDENT_VALUES D ON D.NGEN_LIST_ID = L.NGEN_LIST_ID WHERE L.TEMPLATE_ID = @p0 AND L.BLOCK_ID = @p1 ORDER BY L.VALUE", TEMPLATE, LOVN)
                .Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1] + "|" + r[2] + "=" + r[3]).ToArray());
        }

        [Fact]
        public void Wrench_value_is_picked_from_the_blocks_QUERY_or_from_the_DEPENDENT_QUERY_with_its_tags_replaced()
        {
            DataSet oDsBlocks = SelectedBlocks();
            oDsBlocks.Tables[0].Rows.Find(DEPT)["BLK_NEW_VALUE"] = "ENG";
            oDsBlocks.AcceptChanges();
            // Three clones: each wrench block's own row, plus the department row that fills the
            // dependent query's tag.
            DataSet oDsIndependent = Clone(oDsBlocks, WRI), oDsDependent = Clone(oDsBlocks, WRD), oDsDepClone = Clone(oDsBlocks, DEPT);
            NumberGen oNumberGen = new NumberGen(ref oTools);
            string sIndependent = "", sDependent = "", sErr = "";
            string[] sIndependentListed = null, sDependentListed = null;
            int iMessages = 0;
            Exception oFault = null;

            int iRetIndependent = 0, iRetDependent = 0;
            // The three-argument overload reads the block's QUERY. The four-argument call below
            // also takes the department clone.
            Modal.Run(() => iRetIndependent = oNumberGen.SelectWrenchValues(ref oDsIndependent, ref sIndependent, ref sErr), Answer(f =>
            {
                DataGridView dgvValues = List(f, "gdWrenchValue");
                sIndependentListed = Texts(dgvValues);
                Focus(dgvValues, "CIVX");
                iMessages += Modal.Run(() => Tool(f, "btnSelect").PerformClick()).Count;
            }, e => oFault = e));
            // Reuses the same NumberGen, so both wrench pickers run from one instance.
            Modal.Run(() => iRetDependent = oNumberGen.SelectWrenchValues(ref oDsDependent, ref oDsDepClone, ref sDependent, ref sErr), Answer(f =>
            {
                DataGridView dgvValues = List(f, "gdWrenchValue");
                sDependentListed = Texts(dgvValues);
                Focus(dgvValues, "ENG-02");
                iMessages += Modal.Run(() => Tool(f, "btnSelect").PerformClick()).Count;
            }, e => oFault = e));

            Assert.Null(oFault);
            Assert.Equal(0, iMessages);
            Assert.Equal(new[] { 1, 1 }, new[] { iRetIndependent, iRetDependent });
            // The listed order differs from the QUERY's row order, so the checks follow what the
            // grid shows, not the SQL.
            Assert.Equal(new[] { "Civil|CIVX", "Engineering|ENGX" }, sIndependentListed);
            Assert.Equal(new[] { "first|ENG-01", "second|ENG-02" }, sDependentListed);
            // The picked value is cut to the block's LENGTH (3 and 6).
            Assert.Equal("CIV", sIndependent);
            Assert.Equal("ENG-02", sDependent);
        }

        [Fact]
        public void Manual_entry_hands_back_the_text_entered_without_surrounding_spaces()
        {
            DataSet oDsClone = Clone(SelectedBlocks(), MAN);
            string sLOV = "", sErr = "";
            Exception oFault = null;

            int iRet = 0;
            // The list returned by Modal.Run holds the windows seen, and only the entry dialog
            // itself is expected.
            List<string> oSeen = Modal.Run(() => iRet = new NumberGen(ref oTools).SelectManualEntry(ref oDsClone, ref sLOV, ref sErr), Answer(f =>
            {
                Modal.Find<TextBox>(f, "txtValue").Text = " AB1 ";
                Modal.Find<Button>(f, "btnOK").PerformClick();
            }, e => oFault = e));

            Assert.Null(oFault);
            Assert.Single(oSeen);
            Assert.Equal(1, iRet);
            Assert.Equal("AB1", sLOV);
        }

        [Fact]
        public void Manual_entry_keeps_a_number_within_LENGTH_digits_and_a_blank_entry_keeps_the_earlier_value()
        {
            DataSet oDsBlocks = SelectedBlocks();
            DataSet oDsNumeric = Clone(oDsBlocks, MANN), oDsText = Clone(oDsBlocks, MAN);
            NumberGen oNumberGen = new NumberGen(ref oTools);
            string sNumber = "", sText = "earlier", sErr = "";
            Exception oFault = null;

            // LENGTH 3: the spinner stops at 999.
            Modal.Run(() => oNumberGen.SelectManualEntry(ref oDsNumeric, ref sNumber, ref sErr), Answer(f =>
            {
                // MANN is Numeric, so entry goes through the spinner. UpButton at 999 checks that
                // the upper bound holds.
                NumericUpDown nudValue = Modal.Find<NumericUpDown>(f, "nudValue");
                nudValue.Value = 999;
                nudValue.UpButton();
                Modal.Find<Button>(f, "btnOK").PerformClick();
            }, e => oFault = e));
            Modal.Run(() => oNumberGen.SelectManualEntry(ref oDsText, ref sText, ref sErr), Answer(f =>
            {
                // An entry of only spaces must leave sText at its earlier value.
                Modal.Find<TextBox>(f, "txtValue").Text = "  ";
                Modal.Find<Button>(f, "btnOK").PerformClick();
            }, e => oFault = e));

            Assert.Null(oFault);
            Assert.Equal("999", sNumber);
            Assert.Equal("earlier", sText);
        }

        // ---- helpers ----

        /// <summary>
        /// The template's blocks as frmGenerateNumber loads them (FillBlocks): BLK_NEW_VALUE added,
        /// keyed by BLOCK_ID.
        /// </summary>
        private DataSet SelectedBlocks()
        {
            // The query mirrors the generating form's block query for TEMPLATE, ordered by
            // POSITION.
            DataSet oDs = null;
            string sErr = "";
            Assert.True(1 == oTools.GetData(oTools.Native, new[] { "*,SELECT NGEN_TEMPLATE_DETAILS.TEMPLATE_ID,NGEN_BLOCK_MASTER.BLOCK_ID, " +
                " NGEN_BLOCK_MASTER.BLOCK_CODE, NGEN_BLOCK_MASTER.BLOCK_DESC, NGEN_BLOCK_MASTER.BLOCK_TYPE," +
                "NGEN_BLOCK_MASTER.LENGTH, NGEN_BLOCK_MASTER.DATA_TYPE,  NGEN_TEMPLATE_DETAILS.POSITION, " +
                "NGEN_TEMPLATE_DETAILS.IS_INDEPENDENT, NGEN_TEMPLATE_DETAILS.START_NO, NGEN_TEMPLATE_DETAILS.END_NO,NGEN_TEMPLATE_DETAILS.NEXT_NO, NGEN_TEMPLATE_DETAILS.SEPERATOR, " +
                "NGEN_TEMPLATE_DETAILS.DEPENDENT_QUERY, NGEN_TEMPLATE_DETAILS.DISPLAY_ORDER,NGEN_BLOCK_MASTER.DEFAULT_VALUE," +
                "NGEN_BLOCK_MASTER.QUERY, NGEN_BLOCK_MASTER.DATE_FORMAT,NGEN_TEMPLATE_DETAILS.MAPPING_FIELD,NGEN_TEMPLATE_DETAILS.REVERSE_MAPPING_FIELD " +
                " FROM NGEN_TEMPLATE_DETAILS INNER JOIN NGEN_BLOCK_MASTER " +
                " ON NGEN_TEMPLATE_DETAILS.BLOCK_ID = NGEN_BLOCK_MASTER.BLOCK_ID WHERE NGEN_TEMPLATE_DETAILS.TEMPLATE_ID= " + TEMPLATE + " ORDER BY NGEN_TEMPLATE_DETAILS.POSITION" }, ref oDs, ref sErr), sErr);
            // These columns hold each block's chosen value. The tests set only BLK_NEW_VALUE.
            oDs.Tables[0].Columns.Add("BLK_NEW_VALUE", typeof(string));
            oDs.Tables[0].Columns.Add("BLK_NEW_VALUE_DATE", typeof(string));
            // The BLOCK_ID key is what lets Rows.Find in Clone and in the facts look blocks up by
            // ID.
            oDs.Tables[0].PrimaryKey = new DataColumn[] { oDs.Tables[0].Columns["BLOCK_ID"] };
            oDs.AcceptChanges();
            return oDs;
        }

        /// <summary>The blocks' rows alone, as frmGenerateNumber hands them to a picker.</summary>
        private static DataSet Clone(DataSet oDsBlocks, params int[] iBlockIds)
        {
            // DataSet.Clone copies only the schema, including the primary key. ImportRow then
            // copies the chosen rows in the order their IDs are given.
            DataSet oDs = oDsBlocks.Clone();
            foreach (int iBlockId in iBlockIds)
                oDs.Tables[0].ImportRow(oDsBlocks.Tables[0].Rows.Find(iBlockId));
            oDs.AcceptChanges();
            return oDs;
        }

        /// <summary>
        /// An answer that runs the steps on the open picker, keeps any failure for the test and
        /// never leaves the picker waiting.
        /// </summary>
        private static Action<Form> Answer(Action<Form> oSteps, Action<Exception> oFault)
        {
            // The finally step hides the picker even after a failure. Hiding a modal form ends its
            // ShowDialog, so the fact never hangs.
            return f =>
            {
                try { oSteps(f); }
                catch (Exception ex) { oFault(ex); }
                finally { if (f.Visible) f.Hide(); }
            };
        }

        /// <summary>
        /// An answer for an LOV entry dialog: types the description (and value), then OK once the
        /// dialog is idle; a dialog still open after OK (refused) is hidden.
        /// </summary>
        private static Action<Form> Entry(string sDesc, string sValue = null, decimal? dValue = null)
        {
            // BeginInvoke posts the click to the dialog's message loop, so OK runs only once the
            // dialog is showing and idle. If OK is refused, the dialog is hidden so the caller's
            // click can return.
            return f =>
            {
                Modal.Find<TextBox>(f, "txtDesc").Text = sDesc;
                if (sValue != null) Modal.Find<TextBox>(f, "txtValue").Text = sValue;
                if (dValue != null) Modal.Find<NumericUpDown>(f, "nudValue").Value = dValue.Value;
                Button btnOK = Modal.Find<Button>(f, "btnOK");
                f.BeginInvoke((Action)(() =>
                {
                    btnOK.PerformClick();
                    if (f.Visible) f.Hide();
                }));
            };
        }

        private static ToolStripItem Tool(Form f, string sName)
        {
            // Searches every ToolStrip on the form by item name. First throws if the name is
            // absent.
            return Modal.All(f).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == sName);
        }

        /// <summary>The rows a list (grid or tree list) shows to the user.</summary>
        private static DataGridView List(Form f, string sOwner)
        {
            // Grids are found through their container's name, and the first match wins.
            return Modal.All(f).OfType<DataGridView>().First(g => g.Parent.Name == sOwner);
        }

        private static DataGridViewColumn[] Shown(DataGridView dgv)
        {
            // Only visible columns count, so hidden key columns never appear in Texts.
            return dgv.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToArray();
        }

        /// <summary>Each row's visible cells, in the order of their fields' names, joined by "|".</summary>
        private static string[] Texts(DataGridView dgv)
        {
            // Columns are ordered by field name with ordinal comparison, which fixes the order
            // regardless of display order. For example, "Alpha two|AAA" puts the description first
            // here.
            return Enumerable.Range(0, dgv.RowCount).Select(r => string.Join("|", Shown(dgv).OrderBy(c => c.DataPropertyName, StringComparer.Ordinal)
                .Select(c => Convert.ToString(dgv[c.Index, r].Value)))).ToArray();
        }

        /// <summary>Clicks the row showing sText.</summary>
        private static void Focus(DataGridView dgv, string sText)
        {
            // Matches a whole cell text, not a substring, so "12" cannot select a row showing
            // "120".
            int iRow = Array.FindIndex(Texts(dgv), s => s.Split('|').Contains(sText));
            Assert.True(iRow >= 0, sText + " is not listed.");
            // Setting CurrentCell on the row's first visible column makes that row the current
            // one, as a click would.
            dgv.CurrentCell = dgv[Shown(dgv)[0].Index, iRow];
        }

        private int StoreLov(int iBlockId, string sValue, string sDesc, string sDept)
        {
            // The highest NGEN_LIST_ID for the template is taken as the ID of the row just
            // inserted.
            Db.Exec("INSERT INTO NGEN_LIST_VALUES (TEMPLATE_ID, BLOCK_ID, VALUE, DESCRIPTION) VALUES (@p0, @p1, @p2, @p3)", TEMPLATE, iBlockId, sValue, sDesc);
            int iId = Convert.ToInt32(Db.Query("SELECT MAX(NGEN_LIST_ID) FROM NGEN_LIST_VALUES WHERE TEMPLATE_ID = @p0", TEMPLATE).Rows[0][0]);
            // Only values given a department get a dependent row, and that row always points at
            // the DEPT block.
            if (sDept != null)
                Db.Exec("INSERT INTO NGEN_LIST_DEPENDENT_VALUES (NGEN_LIST_ID, BLOCK_ID, VALUE) VALUES (@p0, @p1, @p2)", iId, DEPT, sDept);
            return iId;
        }

        /// <summary>The block's stored values as "VALUE|DESCRIPTION", by value.</summary>
        private string[] Lov(int iBlockId)
        {
            // Sorted by VALUE, so the expected arrays can be written in a fixed order.
            return Db.Query("SELECT VALUE, DESCRIPTION FROM NGEN_LIST_VALUES WHERE TEMPLATE_ID = @p0 AND BLOCK_ID = @p1 ORDER BY VALUE", TEMPLATE, iBlockId)
                .Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1]).ToArray();
        }

        private void Cleanup()
        {
            // Child rows go first: dependent values before the list values they reference, then
            // links and details before the template and block masters.
            Db.Exec("DELETE FROM NGEN_LIST_DEPENDENT_VALUES WHERE NGEN_LIST_ID IN (SELECT NGEN_LIST_ID FROM NGEN_LIST_VALUES WHERE TEMPLATE_ID = 9601)");
            Db.Exec("DELETE FROM NGEN_LIST_VALUES WHERE TEMPLATE_ID = 9601");
            Db.Exec("DELETE FROM NGEN_BLOCK_LINKS WHERE TEMPLATE_ID = 9601");
            Db.Exec("DELETE FROM NGEN_TEMPLATE_DETAILS WHERE TEMPLATE_ID = 9601");
            // Also removes any template coded T7V_ under another ID, so the seeded code is free
            // for the next insert.
            Db.Exec("DELETE FROM NGEN_TEMPLATE_MASTER WHERE TEMPLATE_ID = 9601 OR LEFT(TEMPLATE_CODE, 4) = 'T7V_'");
            Db.Exec("DELETE FROM NGEN_BLOCK_MASTER WHERE BLOCK_ID BETWEEN 9601 AND 9607");
        }
    }
}
