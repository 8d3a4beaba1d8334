/*
 * Tests the number-generation engine against a live database, using fixed block and template ids
 * in the 9100s. The constructor deletes every row in those ranges and then inserts five blocks.
 * Dispose deletes the rows again, so each test starts from the same rows. A test adds its template
 * through Template, makes numbers through Generate or calls the engine directly, and checks either
 * the returned values or the tables it reads through Db. NextAuto, AddLov and LovDetails fill the
 * DataSets that the engine's GetSchema calls build.
 */
using System;
using System.Data;
using System.Linq;
using Nucleus_GateWay;
using Shared;
using Xunit;
using ReturnCode_Nucleus = Shared.NucleusEnumerators.ReturnCode_Nucleus;

namespace NumberGenerator.Tests
{
    /// <summary>
    /// The number-generation engine (Nucleus_GateWay.cNumberGenerator) against the running MariaDB
    /// (db/start.sh). Blocks 9101-9105, templates 9101-9105 and coded "T4_", order 9150.
    /// Numbers are made through NumberGen.Generate_Number_Without_Selection as the module does.
    /// </summary>
    public class EngineTests : IDisposable
    {
        /// <summary>
        /// Every NumberGen and cNumberGenerator in these tests gets this one instance by ref. The
        /// field is not readonly because C# cannot pass a readonly field by ref outside a
        /// constructor.
        /// </summary>
        private Tools oTools = new Tools();

        public EngineTests()
        {
            // Cleanup runs here as well as in Dispose, so rows left by an aborted run are removed
            // before the fixed ids are inserted again.
            Cleanup();
            // 9101 is a four-digit numeric autogenerate block and 9102 a three-letter manual block
            // defaulting to ABC. 9103 is a six-letter manual block that the dependent tests fill
            // from the DEPT map. 9104 is a numeric LOV block and 9105 a wrench block. Codes start
            // with T4_ so the wrench test can find a block by code.
            Db.Exec("INSERT INTO NGEN_BLOCK_MASTER (BLOCK_ID, BLOCK_CODE, BLOCK_DESC, BLOCK_TYPE, LENGTH, DATA_TYPE, DEFAULT_VALUE, QUERY) VALUES " +
                "(9101, 'T4_SER', 'T4 serial', 'Autogenerate', 4, 'Numeric', NULL, NULL), " +
                "(9102, 'T4_ABC', 'T4 fixed', 'Manual', 3, 'Alphabet', 'ABC', NULL), " +
                "(9103, 'T4_DEPT', 'T4 department', 'Manual', 6, 'Alphabet', NULL, NULL), " +
                "(9104, 'T4_LOV', 'T4 list', 'LOV', 3, 'Numeric', NULL, NULL), " +
                "(9105, 'T4_WR', 'T4 wrench', 'WRENCH', 10, 'Alphabet', NULL, 'SELECT 1')");
        }

        public void Dispose()
        {
            Cleanup();
        }

        [Fact]
        public void Autogenerate_counts_from_START_NO_padded_joined_by_the_separator_and_a_looping_caller_gets_consecutive_numbers()
        {
            // 9101 counts from 1 to 99 at position 1, and 9102 at position 2 gives its default
            // ABC. The expected 0001-ABC shows serial 1 padded to the block's LENGTH of 4.
            Template(9101, "9101,1,3,1,1,99", "9102,2,3,1,,");
            string sNo = "";

            Assert.Equal(1, Generate(9101, ref sNo));
            Assert.Equal("0001-ABC", sNo);

            // A caller making three numbers in a row hands Generate the same counter each time.
            NumberGen oNumberGen = new NumberGen(ref oTools);
            string sErr = "";
            string[] sLoop = new string[3];
            int iNumCounter = 0, iTemplateId = 0;
            DataSet oDsUpdateFlag = null;
            for (int i = 0; i < sLoop.Length; i++)
                Assert.Equal(1, oNumberGen.Generate(9101, "TEMPLATE", Type.Missing, ref sLoop[i], ref sErr, null, ref oDsUpdateFlag, ref iTemplateId, ref iNumCounter));
            Assert.Equal(new[] { "0002-ABC", "0003-ABC", "0004-ABC" }, sLoop);
            Assert.Equal(3, iNumCounter);

            // All four numbers, from both ways of calling, are stored undeleted with OBJ_TYPE 13,
            // the same 13 that Template gives as MODULE_ID.
            DataTable oRows = Db.Query("SELECT GEN_NO, IS_DELETED, OBJ_TYPE FROM NGEN_NUMBER_DETAILS WHERE TEMPLATE_ID = 9101 ORDER BY GEN_NO");
            Assert.Equal(new[] { "0001-ABC|0|13", "0002-ABC|0|13", "0003-ABC|0|13", "0004-ABC|0|13" },
                oRows.Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1] + "|" + r[2]).ToArray());
        }

        [Fact]
        public void A_number_past_END_NO_is_refused_and_nothing_is_stored()
        {
            // END_NO is 2, so the first two calls use 1 and 2. The third would need 3 and returns
            // -1, and the count of 2 shows that the refused call stored no row.
            Template(9101, "9101,1,3,1,1,2", "9102,2,3,1,,");
            string sNo = "";

            Assert.Equal(1, Generate(9101, ref sNo));
            Assert.Equal(1, Generate(9101, ref sNo));
            Assert.Equal(-1, Generate(9101, ref sNo));
            Assert.Equal(2, Db.Count("SELECT COUNT(*) FROM NGEN_NUMBER_DETAILS WHERE TEMPLATE_ID = 9101"));
        }

        [Fact]
        public void A_dependent_autogenerate_block_counts_per_value_of_the_block_it_depends_on()
        {
            // 9103 comes first and 9101 second with IS_INDEPENDENT 0. The MAPPING_FIELD and the
            // link below tie 9101's serial to 9103's value, which Generate supplies under the DEPT
            // key of its map.
            Template(9102, "9103,1,3,1,,", "9101,2,3,0,1,999");
            Db.Exec("UPDATE NGEN_TEMPLATE_DETAILS SET MAPPING_FIELD = 'DEPT' WHERE TEMPLATE_ID = 9102 AND BLOCK_ID = 9103");
            Db.Exec("INSERT INTO NGEN_BLOCK_LINKS (TEMPLATE_ID, BLOCK_ID, DEPENDENT_BLOCK_ID) VALUES (9102, 9101, 9103)");
            string sNo = "";

            // ENG twice gives 0001 and 0002, then CIV starts again at 0001, so each value of 9103
            // keeps its own count.
            Assert.Equal(1, Generate(9102, ref sNo, "ENG"));
            Assert.Equal("ENG-0001", sNo);
            Assert.Equal(1, Generate(9102, ref sNo, "ENG"));
            Assert.Equal("ENG-0002", sNo);
            Assert.Equal(1, Generate(9102, ref sNo, "CIV"));
            Assert.Equal("CIV-0001", sNo);
        }

        [Fact]
        public void An_order_and_transmittal_type_count_from_their_START_SERIAL_NO()
        {
            Template(9103, "9101,1,3,1,1,999", "9102,2,3,1,,");
            // Order 9150 with transmittal type T4 gets START_SERIAL_NO 50 for block 9101 of
            // template 9103.
            Db.Exec("INSERT INTO ORDER_TRANS_AUTO_GEN_VALUES (ORDER_ID, TRANS_TYPE_CODE, NUM_TEMPLATE_ID, BLK_ID, START_SERIAL_NO) VALUES (9150, 'T4', 9103, 9101, 50)");
            // A one-row table carrying the ORDER_ID and TRANS_TYPE_CODE, which Generate hands to
            // the engine as its second argument.
            DataSet oNext = new DataSet();
            oNext.Tables.Add();
            oNext.Tables[0].Columns.Add("ORDER_ID", typeof(int));
            oNext.Tables[0].Columns.Add("TRANS_TYPE_CODE", typeof(string));
            oNext.Tables[0].Rows.Add(9150, "T4");
            string sNo = "";

            Assert.Equal(1, Generate(9103, ref sNo, oNext: oNext));
            Assert.Equal("0050-ABC", sNo);
            Assert.Equal(1, Generate(9103, ref sNo, oNext: oNext));
            Assert.Equal("0051-ABC", sNo);
            // Without oNext the template's own count is used, and it still starts at 1, so serials
            // 50 and 51 of the order did not advance it.
            Assert.Equal(1, Generate(9103, ref sNo));
            Assert.Equal("0001-ABC", sNo);
        }

        [Fact]
        public void GetNextAutoNumber_shows_the_next_value_without_consuming_it()
        {
            Template(9101, "9101,1,3,1,1,99", "9102,2,3,1,,");
            string sNo = "";
            Assert.Equal(1, Generate(9101, ref sNo));

            Assert.Equal("0002", NextAuto(9101, 9101, 0));
            // A looping caller's counter: the preview is the number its next call makes.
            Assert.Equal("0002", NextAuto(9101, 9101, 1));
            // iCounter 1 is what a looping caller would hold after one call. The result 0002-ABC
            // equals both previews, so neither preview consumed a number.
            Assert.Equal(1, Generate(9101, ref sNo, iCounter: 1));
            Assert.Equal("0002-ABC", sNo);
        }

        [Fact]
        public void A_deleted_number_is_listed_and_the_owner_of_a_number_is_recorded()
        {
            Template(9101, "9101,1,3,1,1,99", "9102,2,3,1,,");
            string sNo = "", sErr = "";
            Generate(9101, ref sNo);
            Generate(9101, ref sNo);
            cNumberGenerator oEngine = new cNumberGenerator(ref oTools);

            // The number 0002-ABC is given object type 0 and id 9177, and the query finds both on
            // that number's row.
            Assert.Equal(ReturnCode_Nucleus.Success, oEngine.UpdateNumberGenerationStatus("0002-ABC", 0, 9177, ref sErr));
            Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM NGEN_NUMBER_DETAILS WHERE TEMPLATE_ID = 9101 AND GEN_NO = '0002-ABC' AND OBJ_TYPE = 0 AND OBJECT_ID = 9177"));

            // The deleted flag is set straight in the table, so GetDeletedNumbers is checked apart
            // from any engine call that deletes. It returns one GEN_NO column holding only
            // 0001-ABC.
            Db.Exec("UPDATE NGEN_NUMBER_DETAILS SET IS_DELETED = 1 WHERE TEMPLATE_ID = 9101 AND GEN_NO = '0001-ABC'");
            DataSet oDs = new DataSet();
            Assert.Equal(ReturnCode_Nucleus.Success, oEngine.GetDeletedNumbers(9101, ref oDs, ref sErr));
            Assert.Equal(new[] { "GEN_NO" }, oDs.Tables[0].Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
            Assert.Equal(new[] { "0001-ABC" }, oDs.Tables[0].Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray());
        }

        [Fact]
        public void ManageLOV_adds_refuses_a_duplicate_edits_and_deletes_and_GetLOVDetails_filters_by_dependent_values()
        {
            // Template 9104 holds the manual block 9103 and the LOV block 9104, and AddLov ties
            // each LOV value to a department value of 9103.
            Template(9104, "9103,1,3,1,,", "9104,2,3,0,,");
            cNumberGenerator oEngine = new cNumberGenerator(ref oTools);
            string sErr = "";

            // Value 7 for ENG is added, a second 7 for ENG is refused with -1 and a message, and 7
            // for CIV is accepted, so duplicates are judged per department.
            int iEng = AddLov(oEngine, 7, "Seven", "ENG", ref sErr);
            Assert.True(iEng > 0, sErr);
            Assert.Equal(-1, AddLov(oEngine, 7, "Again", "ENG", ref sErr));
            Assert.NotEqual("", sErr);
            Assert.True(AddLov(oEngine, 7, "Seven civil", "CIV", ref sErr) > 0, sErr);

            // Only the ENG value comes back. VALUE is typed int although AddLov passes a decimal,
            // and the row carries the list id AddLov returned and template 9104.
            DataTable oEngValues = LovDetails(oEngine, "ENG");
            Assert.Single(oEngValues.Rows);
            Assert.Equal(typeof(int), oEngValues.Columns["VALUE"].DataType);
            Assert.Equal("7|Seven|" + iEng + "|9104", string.Join("|", oEngValues.Rows[0]["VALUE"], oEngValues.Rows[0]["DESCRIPTION"], oEngValues.Rows[0]["NGEN_LIST_ID"], oEngValues.Rows[0]["TEMPLATE_ID"]));

            DataSet oDs = null;
            oEngine.GetSchemaManageLOV(1, ref oDs, ref sErr);
            // Values are added by position, so they must follow the column order that
            // GetSchemaManageLOV builds for operation 1: process, list id, value, description.
            oDs.Tables["INPUT_MAIN"].Rows.Add(1, iEng, "7", "Seven eng");
            Assert.Equal(ReturnCode_Nucleus.Success, oEngine.ManageLOV(1, ref oDs, ref sErr));
            Assert.Equal("Seven eng", LovDetails(oEngine, "ENG").Rows[0]["DESCRIPTION"]);

            oEngine.GetSchemaManageLOV(2, ref oDs, ref sErr);
            oDs.Tables["INPUT_MAIN"].Rows.Add(1, iEng);
            // Operation 2 deletes by list id, and the CIV value, which has its own id, is left in
            // place.
            Assert.Equal(ReturnCode_Nucleus.Success, oEngine.ManageLOV(2, ref oDs, ref sErr));
            Assert.Empty(LovDetails(oEngine, "ENG").Rows);
            Assert.Single(LovDetails(oEngine, "CIV").Rows);
        }

        [Fact]
        public void GetWrenchValues_runs_the_dependent_query_with_the_tags_replaced()
        {
            Template(9105, "9103,1,3,1,,", "9105,2,3,0,,");
            // The query's <#T4_DEPT#> tag is named by block 9103's code. The doubled quotes are
            // the SQL escape for the quotes around the tag inside the quoted column value.
            Db.Exec("UPDATE NGEN_TEMPLATE_DETAILS SET DEPENDENT_QUERY = '*SELECT BLOCK_ID, BLOCK_DESC FROM NGEN_BLOCK_MASTER WHERE BLOCK_CODE = N''<#T4_DEPT#>''' WHERE TEMPLATE_ID = 9105 AND BLOCK_ID = 9105");
            cNumberGenerator oEngine = new cNumberGenerator(ref oTools);
            string sErr = "";
            DataSet oInput = null, oOutput = null;
            oEngine.GetSchemaWrenchValues(ref oInput, ref sErr);
            oInput.Tables["INPUT_MAIN"].Rows.Add(1, 9105, 9105);
            // Block 9103 is given T4_ABC, which takes the place of the tag. The query therefore
            // finds block 9102, whose code is T4_ABC, and returns its id and description.
            oInput.Tables["INPUT_BLOCK_DETAILS"].Rows.Add(1, 9103, "T4_ABC");

            Assert.Equal(ReturnCode_Nucleus.Success, oEngine.GetWrenchValues(ref oInput, ref oOutput, ref sErr));
            Assert.Single(oOutput.Tables[0].Rows);
            Assert.Equal("9102|T4 fixed", oOutput.Tables[0].Rows[0][0] + "|" + oOutput.Tables[0].Rows[0][1]);
        }

        [Fact]
        public void ManageNumberingTemplate_adds_a_template_with_blocks_and_links_then_deletes_it()
        {
            cNumberGenerator oEngine = new cNumberGenerator(ref oTools);
            string sErr = "";
            DataSet oDs = null;
            Assert.Equal(ReturnCode_Nucleus.Success, oEngine.GetSchemaManageNumberingTemplate(0, ref oDs, ref sErr));
            DataRow oMain = oDs.Tables["INPUT_MAIN"].NewRow();
            oMain["PROCESS_ID"] = 1;
            oMain["TEMPLATE_CODE"] = "T4_NEW";
            oMain["TEMPLATE_DESC"] = "T4 new";
            oMain["MODULE_ID"] = 13;
            oDs.Tables["INPUT_MAIN"].Rows.Add(oMain);
            // Detail rows go in by position, following the columns of the operation-0 schema. The
            // link row then makes 9101 depend on 9103.
            oDs.Tables["INPUT_TEMPLATE_DETAILS"].Rows.Add(9103, 1, 1, 1, 0, 0, 0, 3, "", "", null);
            oDs.Tables["INPUT_TEMPLATE_DETAILS"].Rows.Add(9101, 2, 2, 0, 1, 999, 0, -1, "", "", null);
            oDs.Tables["INPUT_BLOCK_LINKS"].Rows.Add(9101, 9103);

            Assert.Equal(ReturnCode_Nucleus.Success, oEngine.ManageNumberingTemplate(0, ref oDs, ref sErr));
            // The new template id is not fixed as in the other tests, so it is read from TMPL_ID,
            // which ManageNumberingTemplate writes back into the input row.
            int iTemplateId = Convert.ToInt32(oDs.Tables["INPUT_MAIN"].Rows[0]["TMPL_ID"]);
            Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM NGEN_TEMPLATE_MASTER WHERE TEMPLATE_ID = " + iTemplateId + " AND TEMPLATE_CODE = 'T4_NEW' AND MODULE_ID = 13 AND NO_OF_BLOCKS = 2"));
            Assert.Equal(2, Db.Count("SELECT COUNT(*) FROM NGEN_TEMPLATE_DETAILS WHERE TEMPLATE_ID = " + iTemplateId));
            Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM NGEN_BLOCK_LINKS WHERE TEMPLATE_ID = " + iTemplateId + " AND BLOCK_ID = 9101 AND DEPENDENT_BLOCK_ID = 9103"));

            oEngine.GetSchemaManageNumberingTemplate(2, ref oDs, ref sErr);
            oDs.Tables["INPUT_MAIN"].Rows.Add(1, iTemplateId);
            Assert.Equal(ReturnCode_Nucleus.Success, oEngine.ManageNumberingTemplate(2, ref oDs, ref sErr));
            // The three counts are summed into one value, so 0 means the master row, the details
            // and the links were all removed by the one delete.
            Assert.Equal(0, Db.Count("SELECT (SELECT COUNT(*) FROM NGEN_TEMPLATE_MASTER WHERE TEMPLATE_ID = " + iTemplateId + ") + (SELECT COUNT(*) FROM NGEN_TEMPLATE_DETAILS WHERE TEMPLATE_ID = " + iTemplateId +
                ") + (SELECT COUNT(*) FROM NGEN_BLOCK_LINKS WHERE TEMPLATE_ID = " + iTemplateId + ")"));
        }

        #region Helpers

        /// <summary>
        /// A template of module 13 with detail rows "BLOCK_ID,POSITION,SEPERATOR,IS_INDEPENDENT,START_NO,END_NO".
        /// </summary>
        private void Template(int iTemplateId, params string[] sDetails)
        {
            Db.Exec("INSERT INTO NGEN_TEMPLATE_MASTER (TEMPLATE_ID, TEMPLATE_CODE, TEMPLATE_DESC, MODULE_ID, NO_OF_BLOCKS) VALUES (" + iTemplateId + ", 'T4_" + iTemplateId + "', 'T4', 13, " + sDetails.Length + ")");
            foreach (string sDetail in sDetails)
            {
                // Empty fields become NULL, so "9102,2,3,1,," stores no START_NO or END_NO. The
                // fields are spliced into the SQL text as they are, so each must be a number or
                // empty.
                string[] s = sDetail.Split(',').Select(v => v == "" ? "NULL" : v).ToArray();
                // POSITION is also written as DISPLAY_ORDER, and NEXT_NO starts at 0.
                Db.Exec("INSERT INTO NGEN_TEMPLATE_DETAILS (TEMPLATE_ID, BLOCK_ID, POSITION, DISPLAY_ORDER, SEPERATOR, IS_INDEPENDENT, START_NO, END_NO, NEXT_NO) VALUES (" +
                    iTemplateId + "," + s[0] + "," + s[1] + "," + s[1] + "," + s[2] + "," + s[3] + "," + s[4] + "," + s[5] + ", 0)");
            }
        }

        /// <summary>
        /// The map table is built only when sDept is given: keyed on KEY, with the single row DEPT,
        /// DEPT, sDept. Each call makes a new NumberGen and passes a copy of iCounter, so, unlike a
        /// looping caller, the count is not carried from one call to the next.
        /// </summary>
        private int Generate(int iTemplateId, ref string rsNo, string sDept = null, DataSet oNext = null, int iCounter = 0)
        {
            DataSet oDsMap = null;
            if (sDept != null)
            {
                oDsMap = new DataSet();
                oDsMap.Tables.Add();
                oDsMap.Tables[0].Columns.Add("KEY", typeof(string));
                oDsMap.Tables[0].Columns.Add("FIELD_NAME", typeof(string));
                oDsMap.Tables[0].Columns.Add("VALUE", typeof(string));
                oDsMap.Tables[0].PrimaryKey = new[] { oDsMap.Tables[0].Columns["KEY"] };
                oDsMap.Tables[0].Rows.Add("DEPT", "DEPT", sDept);
            }
            DataSet oDsUpdateFlag = null;
            return new NumberGen(ref oTools).Generate_Number_Without_Selection(iTemplateId, oNext, ref rsNo, oDsMap, ref oDsUpdateFlag, ref iCounter);
        }

        /// <summary>
        /// Fills INPUT_MAIN with the template and block, asserts Success, and returns the GEN_NO
        /// that the engine writes back into that row.
        /// </summary>
        private string NextAuto(int iTemplateId, int iBlockId, int iCounter)
        {
            cNumberGenerator oEngine = new cNumberGenerator(ref oTools);
            string sErr = "";
            DataSet oDs = null;
            oEngine.GetSchemaNextAutoNumber(ref oDs, ref sErr);
            DataRow oMain = oDs.Tables["INPUT_MAIN"].NewRow();
            oMain["PROCESS_ID"] = 1;
            oMain["TEMPLATE_ID"] = iTemplateId;
            oMain["BLOCK_ID"] = iBlockId;
            oDs.Tables["INPUT_MAIN"].Rows.Add(oMain);
            Assert.Equal(ReturnCode_Nucleus.Success, oEngine.GetNextAutoNumber(ref oDs, ref sErr, iCounter));
            return oDs.Tables["INPUT_MAIN"].Rows[0]["GEN_NO"].ToString();
        }

        /// <summary>
        /// Adds a value of the LOV block 9104 (template 9104) for a department; its list id or -1.
        /// </summary>
        private int AddLov(cNumberGenerator oEngine, decimal dValue, string sDesc, string sDept, ref string rsErr)
        {
            DataSet oDs = null;
            oEngine.GetSchemaManageLOV(0, ref oDs, ref rsErr);
            DataRow oMain = oDs.Tables["INPUT_MAIN"].NewRow();
            oMain["PROCESS_ID"] = 1;
            oMain["TEMPLATE_ID"] = 9104;
            oMain["BLOCK_ID"] = 9104;
            oMain["VALUE"] = dValue;
            oMain["DESCRIPTION"] = sDesc;
            oDs.Tables["INPUT_MAIN"].Rows.Add(oMain);
            // The dependent row goes in by position: process 1, block 9103, then the department
            // value.
            oDs.Tables["INPUT_DEPENDENT_BLOCK_DETAILS"].Rows.Add(1, 9103, sDept);
            if (oEngine.ManageLOV(0, ref oDs, ref rsErr) != ReturnCode_Nucleus.Success)
                return -1;
            // On success the engine writes the new list id back into the input row, and it is read
            // from there.
            return Convert.ToInt32(oDs.Tables["INPUT_MAIN"].Rows[0]["NGEN_LIST_ID"]);
        }

        private DataTable LovDetails(cNumberGenerator oEngine, string sDept)
        {
            string sErr = "";
            DataSet oInput = null, oOutput = new DataSet();
            oEngine.GetSchemaGetLOVDetails(ref oInput, ref sErr);
            // Both rows go in by position: process, template and block 9104, then block 9103 with
            // the department the values are filtered by.
            oInput.Tables["INPUT_MAIN"].Rows.Add(1, 9104, 9104);
            oInput.Tables["INPUT_BLOCK_DETAILS"].Rows.Add(1, 9103, sDept);
            Assert.Equal(ReturnCode_Nucleus.Success, oEngine.GetLOVDetails(ref oInput, ref oOutput, ref sErr));
            return oOutput.Tables[0];
        }

        private void Cleanup()
        {
            // Rows that name a list value, number, link or detail are deleted before the templates
            // and blocks they name, and blocks go last.
            Db.Exec("DELETE FROM NGEN_LIST_DEPENDENT_VALUES WHERE NGEN_LIST_ID IN (SELECT NGEN_LIST_ID FROM NGEN_LIST_VALUES WHERE BLOCK_ID BETWEEN 9100 AND 9199)");
            Db.Exec("DELETE FROM NGEN_LIST_VALUES WHERE BLOCK_ID BETWEEN 9100 AND 9199");
            Db.Exec("DELETE FROM NGEN_AUTO_COUNTERS WHERE BLOCK_ID BETWEEN 9100 AND 9199");
            Db.Exec("DELETE FROM NGEN_NUMBER_DETAILS WHERE TEMPLATE_ID BETWEEN 9101 AND 9105");
            Db.Exec("DELETE FROM NGEN_BLOCK_LINKS WHERE BLOCK_ID BETWEEN 9100 AND 9199");
            Db.Exec("DELETE FROM NGEN_TEMPLATE_DETAILS WHERE BLOCK_ID BETWEEN 9100 AND 9199");
            // The code test catches the template added by ManageNumberingTemplate. Its id falls
            // outside 9101–9105, and the test leaves it behind if it fails before the delete step.
            Db.Exec("DELETE FROM NGEN_TEMPLATE_MASTER WHERE TEMPLATE_ID BETWEEN 9101 AND 9105 OR LEFT(TEMPLATE_CODE, 3) = 'T4_'");
            Db.Exec("DELETE FROM ORDER_TRANS_AUTO_GEN_VALUES WHERE ORDER_ID = 9150");
            Db.Exec("DELETE FROM NGEN_BLOCK_MASTER WHERE BLOCK_ID BETWEEN 9100 AND 9199");
        }

        #endregion
    }
}
