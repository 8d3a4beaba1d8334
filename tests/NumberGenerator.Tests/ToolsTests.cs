/*
 * Calls the Shared.Tools data helpers against the running database and checks their return codes:
 * 1 on success, and -1 with a message in the error string on failure. Each fact builds its own
 * SQL, and the upsert fact first deletes its login's row so that every run starts from the same
 * state.
 */
using System.Data;
using Shared;
using Xunit;

namespace NumberGenerator.Tests
{
    /// <summary>
    /// Shared.Tools as the module calls it, against the running MariaDB (db/start.sh).
    /// </summary>
    public class ToolsTests
    {
        /// <summary>
        /// xUnit builds a new class instance for every fact, so each fact gets its own Tools
        /// object.
        /// </summary>
        private readonly Tools oTools = new Tools();

        [Fact]
        public void GetData_names_tables_by_position_skips_nulls_and_keeps_columns_of_empty_results()
        {
            DataSet oDs = null;
            string sErr = "";
            // The null entry is skipped, so the two queries become TS_Table0 and TS_Table1 by
            // their order among the non-null entries. The third entry keeps a leading space before
            // its prefix, and WHERE 1=2 yields a table with no rows but with all its columns.
            string[] sSql = { null, "*,SELECT 1 AS A", " *, SELECT TEMPLATE_ID, TEMPLATE_CODE FROM NGEN_TEMPLATE_MASTER WHERE 1=2" };

            // oDs goes in as null, so the assertions that follow show that GetData builds the
            // DataSet itself.
            Assert.Equal(1, oTools.GetData(oTools.Native, sSql, ref oDs, ref sErr));
            Assert.Equal(2, oDs.Tables.Count);
            Assert.Equal(1, System.Convert.ToInt32(oDs.Tables["TS_Table0"].Rows[0]["A"]));
            Assert.Empty(oDs.Tables["TS_Table1"].Rows);
            Assert.True(oDs.Tables["TS_Table1"].Columns.Contains("TEMPLATE_CODE"));
        }

        [Fact]
        public void GetData_and_ExecuteSQL_return_minus_one_with_the_error_on_bad_sql()
        {
            DataSet oDs = new DataSet();
            string sErr = "";
            string[] sResults = null;
            // The unknown table name is expected to appear in sErr, compared case-insensitively.
            Assert.Equal(-1, oTools.GetData(oTools.Native, new[] { "*,SELECT * FROM NO_SUCH_TABLE" }, ref oDs, ref sErr));
            Assert.Contains("NO_SUCH_TABLE", sErr, System.StringComparison.OrdinalIgnoreCase);
            sErr = "";
            Assert.Equal(-1, oTools.ExecuteSQL(oTools.Native, new[] { "UPDATE NO_SUCH_TABLE SET A=1" }, ref sResults, ref sErr));
            Assert.NotEqual("", sErr);
        }

        [Fact]
        public void ExecuteSQL_runs_the_if_exists_upsert_as_insert_then_update()
        {
            string sErr = "";
            string[] sResults = null;
            DataSet oDs = null;
            // The statement ShowRememberMessage sends (NumberGen.cs), with this test's login.
            string sUpsert = "IF EXISTS (SELECT LOGIN_NAME FROM NGEN_MESSAGE_SETTING WHERE TMPL_ID=9001 AND LOGIN_NAME = N't_tools') UPDATE NGEN_MESSAGE_SETTING SET DELETED_NUMBERS_MSG = {0} WHERE TMPL_ID=9001 AND  LOGIN_NAME = N't_tools' ELSE INSERT INTO NGEN_MESSAGE_SETTING (LOGIN_NAME,TMPL_ID,DELETED_NUMBERS_MSG) VALUES (N't_tools',9001,{0})";
            // The return value is ignored, because this only clears any row left from an earlier
            // run.
            oTools.ExecuteSQL(oTools.Native, new[] { "DELETE FROM NGEN_MESSAGE_SETTING WHERE LOGIN_NAME = N't_tools'" }, ref sResults, ref sErr);

            // With no row present, the first call inserts a row with 1. The second call finds that
            // row and sets it to 0.
            Assert.Equal(1, oTools.ExecuteSQL(oTools.Native, new[] { string.Format(sUpsert, 1) }, ref sResults, ref sErr));
            Assert.Equal(1, oTools.ExecuteSQL(oTools.Native, new[] { string.Format(sUpsert, 0) }, ref sResults, ref sErr));
            oTools.GetData(oTools.Native, new[] { "*,SELECT DELETED_NUMBERS_MSG FROM NGEN_MESSAGE_SETTING WHERE LOGIN_NAME = N't_tools'" }, ref oDs, ref sErr);
            // A single row shows that the second call updated the row instead of inserting again.
            Assert.Single(oDs.Tables[0].Rows);
            Assert.Equal(0, System.Convert.ToInt32(oDs.Tables[0].Rows[0][0]));
        }

        [Fact]
        public void GetNextID_hands_out_consecutive_ids()
        {
            int iFirst = 0, iSecond = 0;
            string sErr = "";
            // The counter persists between runs, so only the gap between the two IDs is checked,
            // not their values.
            Assert.Equal(1, oTools.GetNextID("NEXT_BLOCK_ID", "COUNTERS_MASTER", ref iFirst, ref sErr));
            Assert.Equal(1, oTools.GetNextID("NEXT_BLOCK_ID", "COUNTERS_MASTER", ref iSecond, ref sErr));
            Assert.Equal(iFirst + 1, iSecond);
        }
    }
}
