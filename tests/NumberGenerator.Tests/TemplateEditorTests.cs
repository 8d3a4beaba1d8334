/*
 * Opens frmCreateLinkNew the way its callers do, with a block data set and a template list built
 * by the same queries. It then fills the form and presses OK, or calls its private save directly.
 * Results are checked in NGEN_TEMPLATE_MASTER, NGEN_TEMPLATE_DETAILS and NGEN_BLOCK_LINKS, and in
 * the list data set passed by ref, where the editor puts the saved row. The constructor cleans and
 * then inserts blocks 9301 and 9302 for every test, and Dispose cleans again.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Shared;
using Xunit;

namespace NumberGenerator.Tests
{
    /// <summary>
    /// The template editor (frmCreateLinkNew) driven as its callers open it, against the running
    /// MariaDB (db/start.sh). Blocks 9301-9302, templates coded "T6_".
    /// </summary>
    public class TemplateEditorTests : IDisposable
    {
        private Tools oTools = new Tools();

        public TemplateEditorTests()
        {
            Cleanup();
            Db.Exec("INSERT INTO NGEN_BLOCK_MASTER (BLOCK_ID, BLOCK_CODE, BLOCK_DESC, BLOCK_TYPE, LENGTH, DATA_TYPE, IS_HIDDEN) VALUES (9301, 'T6_DEPT', 'T6 department', 'Manual', 3, 'Alphabet', 0)");
            Db.Exec("INSERT INTO NGEN_BLOCK_MASTER (BLOCK_ID, BLOCK_CODE, BLOCK_DESC, BLOCK_TYPE, LENGTH, DATA_TYPE, IS_HIDDEN) VALUES (9302, 'T6_SERIAL', 'T6 serial', 'Autogenerate', 4, 'Numeric', 0)");
        }

        public void Dispose()
        {
            Cleanup();
        }

        [Fact]
        public void Ok_stores_a_new_template_with_its_blocks_separator_and_link_and_returns_its_row()
        {
            DataSet oDsList = TemplateList();
            // Add mode with id -1, module 0 and an empty block table, as for a new template.
            // oDsList is passed by ref to receive the saved row.
            frmCreateLinkNew oForm = new frmCreateLinkNew(ref oTools, EmptyBlocks(), NumberGen.DBOperation.Add, -1, 0, ref oDsList);
            oForm.Show();
            FillNewTemplate(oForm, "T6_ADD", "T6 added");
            Click(oForm, "btnOK");

            // The editor set DialogResult to OK, accepting the save.
            Assert.Equal(DialogResult.OK, oForm.DialogResult);
            DataTable oMaster = Db.Query("SELECT TEMPLATE_ID, TEMPLATE_DESC, MODULE_ID, NO_OF_BLOCKS FROM NGEN_TEMPLATE_MASTER WHERE TEMPLATE_CODE = @p0", "T6_ADD");
            Assert.Single(oMaster.Rows);
            int iTemplateId = Convert.ToInt32(oMaster.Rows[0]["TEMPLATE_ID"]);
            Assert.Equal("T6 added", oMaster.Rows[0]["TEMPLATE_DESC"]);
            Assert.Equal(13, Convert.ToInt32(oMaster.Rows[0]["MODULE_ID"]));
            Assert.Equal(2, Convert.ToInt32(oMaster.Rows[0]["NO_OF_BLOCKS"]));

            DataTable oDetails = Details(iTemplateId);
            // Each detail reads BLOCK_ID|POSITION|SEPERATOR|IS_INDEPENDENT. T6_DEPT comes first
            // with separator 3 and stays independent; T6_SERIAL comes second with 5 and 0, once
            // its dependency is ticked.
            Assert.Equal(new[] { "9301|1|3|1", "9302|2|5|0" },
                oDetails.Rows.Cast<DataRow>().Select(r => r["BLOCK_ID"] + "|" + r["POSITION"] + "|" + r["SEPERATOR"] + "|" + r["IS_INDEPENDENT"]).ToArray());
            Assert.Equal(100L, Convert.ToInt64(oDetails.Rows[1]["START_NO"]));
            Assert.Equal(999L, Convert.ToInt64(oDetails.Rows[1]["END_NO"]));
            // A single link row: 9302 depends on 9301, as ticked in clbDependsOn.
            Assert.Equal(new[] { "9302|9301" }, Links(iTemplateId));

            // The caller merges the list back by TEMPLATE_ID and shows the new row.
            DataRow drNew = oDsList.Tables[0].Rows.Find(iTemplateId);
            Assert.NotNull(drNew);
            Assert.Equal("T6_ADD", drNew["TEMPLATE_CODE"]);
            Assert.Equal(13, Convert.ToInt32(drNew["MODULE_ID"]));
        }

        [Fact]
        public void Update_with_a_new_description_changes_only_the_description()
        {
            DataSet oDsList = TemplateList();
            frmCreateLinkNew oForm = new frmCreateLinkNew(ref oTools, EmptyBlocks(), NumberGen.DBOperation.Add, -1, 0, ref oDsList);
            oForm.Show();
            FillNewTemplate(oForm, "T6_UPD", "T6 before");
            Click(oForm, "btnOK");
            int iTemplateId = Convert.ToInt32(Db.Query("SELECT TEMPLATE_ID FROM NGEN_TEMPLATE_MASTER WHERE TEMPLATE_CODE = @p0", "T6_UPD").Rows[0][0]);
            // The stored rows are taken as text, so the update can be compared field by field.
            string sMasterBefore = RowText(Db.Query("SELECT TEMPLATE_CODE, MODULE_ID, NO_OF_BLOCKS, IS_HIDDEN FROM NGEN_TEMPLATE_MASTER WHERE TEMPLATE_ID = @p0", iTemplateId).Rows[0]);
            string[] sDetailsBefore = Details(iTemplateId).Rows.Cast<DataRow>().Select(RowText).ToArray();
            string[] sLinksBefore = Links(iTemplateId);

            oDsList = TemplateList();
            DataSet oDsCopy = oDsList.Copy();
            // Update mode gets a copy of a fresh list and the template's stored blocks. Merging
            // the copy back later must replace the row by key.
            oForm = new frmCreateLinkNew(ref oTools, TemplateBlocks(iTemplateId), NumberGen.DBOperation.Update, iTemplateId, 13, ref oDsCopy);
            oForm.Show();
            // In Update mode the editor loads the stored code of the given template.
            Assert.Equal("T6_UPD", Modal.Find<TextBox>(oForm, "txtCode").Text);
            Modal.Find<TextBox>(oForm, "txtDesc").Text = "T6 after";
            Click(oForm, "btnOK");

            Assert.Equal(DialogResult.OK, oForm.DialogResult);
            Assert.Equal("T6 after", Db.Query("SELECT TEMPLATE_DESC FROM NGEN_TEMPLATE_MASTER WHERE TEMPLATE_ID = @p0", iTemplateId).Rows[0][0]);
            // Code, module, block count, hidden flag, details and links stay exactly as they were.
            Assert.Equal(sMasterBefore, RowText(Db.Query("SELECT TEMPLATE_CODE, MODULE_ID, NO_OF_BLOCKS, IS_HIDDEN FROM NGEN_TEMPLATE_MASTER WHERE TEMPLATE_ID = @p0", iTemplateId).Rows[0]));
            Assert.Equal(sDetailsBefore, Details(iTemplateId).Rows.Cast<DataRow>().Select(RowText).ToArray());
            Assert.Equal(sLinksBefore, Links(iTemplateId));

            // Merge matches rows on the TEMPLATE_ID key, so the updated row replaces the old one
            // rather than being added beside it.
            oDsList.Merge(oDsCopy);
            Assert.Equal("T6 after", oDsList.Tables[0].Rows.Find(iTemplateId)["TEMPLATE_DESC"]);
            Assert.Single(oDsList.Tables[0].Select("TEMPLATE_ID = " + iTemplateId));
        }

        [Fact]
        public void Ok_with_an_empty_code_is_refused_and_stores_nothing()
        {
            DataSet oDsList = TemplateList();
            int iRowsBefore = oDsList.Tables[0].Rows.Count;
            frmCreateLinkNew oForm = new frmCreateLinkNew(ref oTools, EmptyBlocks(), NumberGen.DBOperation.Add, -1, 0, ref oDsList);
            oForm.Show();
            FillNewTemplate(oForm, "", "T6 no code");

            // What OK runs before it shows the refusal in a MessageBox.
            object[] oArgs = { "" };
            // The private method is reached by reflection, and its ref error text is written back
            // into oArgs[0].
            int iRet = (int)typeof(frmCreateLinkNew).GetMethod("SaveTemplate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oForm, oArgs);
            oForm.Close();

            // -1 marks the refused save, and the error text must not be empty.
            Assert.Equal(-1, iRet);
            Assert.NotEqual("", (string)oArgs[0]);
            Assert.Empty(Db.Query("SELECT TEMPLATE_ID FROM NGEN_TEMPLATE_MASTER WHERE TEMPLATE_DESC = @p0", "T6 no code").Rows);
            // No detail row may exist for either test block.
            Assert.Empty(Db.Query("SELECT TEMPLATE_ID FROM NGEN_TEMPLATE_DETAILS WHERE BLOCK_ID IN (9301, 9302)").Rows);
            // The list handed in by ref gains no row.
            Assert.Equal(iRowsBefore, oDsList.Tables[0].Rows.Count);
        }

        /// <summary>
        /// Code, description, module 13; blocks T6_DEPT then T6_SERIAL added from the block list;
        /// separator "-" (3) after T6_DEPT; T6_SERIAL runs 100..999 and depends on T6_DEPT.
        /// </summary>
        private void FillNewTemplate(Form oForm, string sCode, string sDesc)
        {
            Modal.Find<TextBox>(oForm, "txtCode").Text = sCode;
            Modal.Find<TextBox>(oForm, "txtDesc").Text = sDesc;
            Modal.Find<ComboBox>(oForm, "cboModule").SelectedIndex = 13;
            ComboBox cboBlocks = Modal.Find<ComboBox>(oForm, "cboBlocks");
            // SelectedValue is a BLOCK_ID, and each btnAddBlock press appends the selected block
            // as a grid row.
            cboBlocks.SelectedValue = 9301;
            Click(oForm, "btnAddBlock");
            cboBlocks.SelectedValue = 9302;
            Click(oForm, "btnAddBlock");

            DataGridView dgvBlocks = Modal.Find<DataGridView>(oForm, "dgvBlocks");
            Assert.Equal(2, dgvBlocks.Rows.Count);
            DataRowView drvDept = (DataRowView)dgvBlocks.Rows[0].DataBoundItem;
            DataRowView drvSerial = (DataRowView)dgvBlocks.Rows[1].DataBoundItem;
            // Values are written into the bound rows rather than into cells, so no cell editing
            // takes place.
            drvDept["SEPERATOR"] = 3;
            drvSerial["SEPERATOR"] = 5;
            drvSerial["START_NO"] = 100;
            drvSerial["END_NO"] = 999;
            drvSerial["IS_INDEPENDENT"] = 0;
            // Making T6_SERIAL's row current fills clbDependsOn with the blocks it may depend on,
            // and only T6_DEPT is offered.
            dgvBlocks.CurrentCell = dgvBlocks.Rows[1].Cells[0];
            CheckedListBox clbDependsOn = Modal.Find<CheckedListBox>(oForm, "clbDependsOn");
            Assert.Equal(new object[] { "T6_DEPT" }, clbDependsOn.Items.Cast<object>().ToArray());
            clbDependsOn.SetItemChecked(0, true);
        }

        /// <summary>The empty block table frmTemplateMaster's Add hands to the editor.</summary>
        private DataSet EmptyBlocks()
        {
            // TEMPLATE_ID 0 matches no detail row, so the query gives the column layout with no
            // rows.
            DataSet oDs = Data("*,SELECT BLOCK_ID, POSITION, IS_INDEPENDENT, START_NO, END_NO, SEPERATOR, DEPENDENT_QUERY,MAPPING_FIELD,NEXT_NO,REVERSE_MAPPING_FIELD,DISPLAY_ORDER " +
                "FROM NGEN_TEMPLATE_DETAILS WHERE TEMPLATE_ID = 0");
            // With BLOCK_ID as the key, a block can appear only once in the table. The added
            // columns hold block fields that NGEN_TEMPLATE_DETAILS lacks.
            oDs.Tables[0].PrimaryKey = new DataColumn[] { oDs.Tables[0].Columns["BLOCK_ID"] };
            oDs.Tables[0].Columns.Add("blkSelect", typeof(int));
            oDs.Tables[0].Columns.Add("BLOCK_CODE", typeof(string));
            oDs.Tables[0].Columns.Add("BLOCK_DESC", typeof(string));
            oDs.Tables[0].Columns.Add("BLOCK_TYPE", typeof(string));
            oDs.Tables[0].Columns.Add("LENGTH", typeof(int));
            oDs.Tables[0].Columns.Add("DATA_TYPE", typeof(string));
            // AcceptChanges leaves the table with no pending changes before the editor gets it.
            oDs.AcceptChanges();
            return oDs;
        }

        /// <summary>The template's blocks as frmTemplateMaster's Property hands them to the editor.</summary>
        private DataSet TemplateBlocks(int iTemplateId)
        {
            // Details are joined to their block's code, description, type, length and data type,
            // ordered by POSITION. A stored "*SELECT" in DEPENDENT_QUERY is read back as "SELECT".
            DataSet oDs = Data("*,SELECT NGEN_BLOCK_MASTER.BLOCK_ID, NGEN_BLOCK_MASTER.BLOCK_CODE, " +
                "NGEN_BLOCK_MASTER.BLOCK_DESC, NGEN_BLOCK_MASTER.BLOCK_TYPE,NGEN_BLOCK_MASTER.LENGTH, NGEN_BLOCK_MASTER.DATA_TYPE, " +
                " NGEN_TEMPLATE_DETAILS.POSITION, NGEN_TEMPLATE_DETAILS.IS_INDEPENDENT, NGEN_TEMPLATE_DETAILS.START_NO, NGEN_TEMPLATE_DETAILS.END_NO, " +
                "NGEN_TEMPLATE_DETAILS.SEPERATOR, REPLACE(NGEN_TEMPLATE_DETAILS.DEPENDENT_QUERY, '*SELECT', 'SELECT') AS DEPENDENT_QUERY, NGEN_TEMPLATE_DETAILS.MAPPING_FIELD,NGEN_TEMPLATE_DETAILS.NEXT_NO,NGEN_TEMPLATE_DETAILS.DISPLAY_ORDER,NGEN_TEMPLATE_DETAILS.REVERSE_MAPPING_FIELD " +
                "FROM NGEN_TEMPLATE_DETAILS INNER JOIN NGEN_BLOCK_MASTER ON NGEN_TEMPLATE_DETAILS.BLOCK_ID = NGEN_BLOCK_MASTER.BLOCK_ID " +
                "WHERE NGEN_TEMPLATE_DETAILS.TEMPLATE_ID= " + iTemplateId + " ORDER BY NGEN_TEMPLATE_DETAILS.POSITION ");
            oDs.Tables[0].PrimaryKey = new DataColumn[] { oDs.Tables[0].Columns["BLOCK_ID"] };
            // AcceptChanges marks the loaded rows unchanged, not added.
            oDs.AcceptChanges();
            return oDs;
        }

        /// <summary>The template list as frmTemplateMaster keeps it, keyed by TEMPLATE_ID.</summary>
        private DataSet TemplateList()
        {
            // Excludes module 54 and hidden templates. The TEMPLATE_ID key serves Rows.Find and
            // Merge.
            DataSet oDs = Data("*,SELECT TEMPLATE_ID, TEMPLATE_CODE, TEMPLATE_DESC, MODULE_ID FROM NGEN_TEMPLATE_MASTER WHERE MODULE_ID<>54 AND IS_HIDDEN=0 ORDER BY TEMPLATE_CODE ");
            oDs.Tables[0].PrimaryKey = new DataColumn[] { oDs.Tables[0].Columns["TEMPLATE_ID"] };
            oDs.AcceptChanges();
            return oDs;
        }

        private DataTable Details(int iTemplateId)
        {
            return Db.Query("SELECT BLOCK_ID, POSITION, DISPLAY_ORDER, IS_INDEPENDENT, START_NO, END_NO, NEXT_NO, SEPERATOR, DEPENDENT_QUERY, MAPPING_FIELD, REVERSE_MAPPING_FIELD " +
                "FROM NGEN_TEMPLATE_DETAILS WHERE TEMPLATE_ID = @p0 ORDER BY POSITION", iTemplateId);
        }

        private string[] Links(int iTemplateId)
        {
            // Links are sorted so that before-and-after arrays compare in a stable order.
            return Db.Query("SELECT BLOCK_ID, DEPENDENT_BLOCK_ID FROM NGEN_BLOCK_LINKS WHERE TEMPLATE_ID = @p0 ORDER BY BLOCK_ID, DEPENDENT_BLOCK_ID", iTemplateId)
                .Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1]).ToArray();
        }

        private static string RowText(DataRow dr)
        {
            // Joins every column's text with "|". DBNull gives an empty part.
            return string.Join("|", dr.ItemArray.Select(o => o.ToString()));
        }

        private static void Click(Form oForm, string sButton)
        {
            Modal.Find<Button>(oForm, sButton).PerformClick();
            Application.DoEvents();
        }

        private DataSet Data(string sSql)
        {
            DataSet oDs = null;
            string sErr = "";
            // GetData returns 1 on success. Any other result fails the test with the error text.
            Assert.True(oTools.GetData(oTools.Native, new[] { sSql }, ref oDs, ref sErr) == 1, sErr);
            return oDs;
        }

        /// <summary>Removes this test's templates (code "T6_...") and blocks 9300-9399.</summary>
        private void Cleanup()
        {
            string sPrefix = "T6_";
            // Also matches by description, since the empty-code test's template would not carry
            // the "T6_" prefix.
            string sMine = "SELECT TEMPLATE_ID FROM NGEN_TEMPLATE_MASTER WHERE LEFT(TEMPLATE_CODE, 3) = @p0 OR TEMPLATE_DESC = 'T6 no code'";
            Db.Exec("DELETE FROM NGEN_BLOCK_LINKS WHERE TEMPLATE_ID IN (" + sMine + ")", sPrefix);
            Db.Exec("DELETE FROM NGEN_TEMPLATE_DETAILS WHERE TEMPLATE_ID IN (" + sMine + ")", sPrefix);
            // Details that point at blocks 9300-9399 are removed under any template, before those
            // blocks are deleted.
            Db.Exec("DELETE FROM NGEN_TEMPLATE_DETAILS WHERE BLOCK_ID BETWEEN 9300 AND 9399");
            Db.Exec("DELETE FROM NGEN_TEMPLATE_MASTER WHERE LEFT(TEMPLATE_CODE, 3) = @p0 OR TEMPLATE_DESC = 'T6 no code'", sPrefix);
            Db.Exec("DELETE FROM NGEN_BLOCK_MASTER WHERE BLOCK_ID BETWEEN 9300 AND 9399");
        }
    }
}
