/*
 * Calls product code directly, without driving the maintenance windows. It covers the Excel
 * template and import for pre-defined values, the search history kept per module and per login,
 * and the message texts that the src files ask for. The search history test writes rows for two
 * test logins in the shared database and deletes them before and after. The message test scans the
 * source files found relative to this file's compile-time path.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Search;
using Shared;
using Xunit;

namespace NumberGenerator.Tests
{
    /// <summary>
    /// The product code the forms call: the Excel template of pre-defined values, the search
    /// history and the message texts.
    /// </summary>
    public class ProductCodeTests
    {
        [Fact]
        public void Excel_template_reads_back_with_its_Value_column_and_the_rows_put_in()
        {
            AppLink.ExcelInterface oExcel = new AppLink.ExcelInterface();
            string sFile = "t_rest block";
            string sErr = "";
            // The name goes in by ref and comes back as the path of the created file, which must
            // exist and end in .xlsx.
            Assert.Equal(1, oExcel.GeneratePreDefinedBlockLovs_ExcelTemplateSSG("Value*", ref sFile, ref sErr));
            Assert.Equal("", sErr);
            Assert.True(File.Exists(sFile));
            Assert.EndsWith(".xlsx", sFile);

            DataSet oDs = null;
            // A fresh template reads back with its header column and no data rows.
            Assert.Equal(1, oExcel.GetExcelDataToDataSetSSG(sFile, ref oDs));
            Assert.True(oDs.Tables[0].Columns.Contains("Value*"));
            Assert.Empty(oDs.Tables[0].Rows);

            // The user fills the template in.
            var oRows = new[] { "A1", "12", "ZZ" }.Select(s => new Dictionary<string, object> { { "Value*", s } }).ToList();
            // The template is overwritten with three filled rows under the same header.
            MiniExcelLibs.MiniExcel.SaveAs(sFile, oRows, overwriteFile: true);

            Assert.Equal(1, oExcel.GetExcelDataToDataSetSSG(sFile, ref oDs));
            // The values come back in file order and as text, "12" included.
            Assert.Equal(new[] { "A1", "12", "ZZ" }, oDs.Tables[0].Rows.Cast<DataRow>().Select(r => r["Value*"].ToString()));
            File.Delete(sFile);
        }

        [Fact]
        public void Search_history_comes_back_for_its_module_and_login_only_newest_first()
        {
            Tools oTools = new Tools();
            string sErr = "";
            string[] sResults = null;
            // Earlier rows of both logins are deleted so the order check starts from nothing.
            oTools.ExecuteSQL(oTools.Native, new[] { "DELETE FROM NGEN_SEARCH_HISTORY WHERE LOGIN_NAME IN ('t_rest', 't_rest2')" }, ref sResults, ref sErr);
            oTools.LoginName = "t_rest";
            CommomSearch oSearch = new CommomSearch(ref oTools);
            ToolStripComboBox oCombo = new ToolStripComboBox();
            // Saving alpha, beta, alpha, gamma must list gamma, alpha, beta: newest first, with
            // the repeated alpha kept once at its latest place.
            foreach (string sText in new[] { "alpha", "beta", "alpha", "gamma" })
            {
                oCombo.Text = sText;
                Assert.Equal(1, oSearch.SaveSearchCombo(oCombo, CommomSearch.SearhModule.NUMBERGENBLOCKMASTER));
            }
            oCombo.Text = "tmpl";
            // An entry saved under another module must not appear in the block master's list.
            oSearch.SaveSearchCombo(oCombo, CommomSearch.SearhModule.NUMBERING_TEMPLATE);

            ToolStripComboBox oFilled = new ToolStripComboBox();
            Assert.Equal(1, oSearch.FillSearchCombo(oFilled, CommomSearch.SearhModule.NUMBERGENBLOCKMASTER));
            Assert.Equal(new[] { "gamma", "alpha", "beta" }, oFilled.Items.Cast<object>().Select(o => o.ToString()));
            oSearch.FillSearchCombo(oFilled, CommomSearch.SearhModule.NUMBERING_TEMPLATE);
            Assert.Equal(new[] { "tmpl" }, oFilled.Items.Cast<object>().Select(o => o.ToString()));

            oTools.LoginName = "t_rest2";
            // The same module under another login shows none of these entries.
            oSearch.FillSearchCombo(oFilled, CommomSearch.SearhModule.NUMBERGENBLOCKMASTER);
            Assert.Empty(oFilled.Items);
            oTools.ExecuteSQL(oTools.Native, new[] { "DELETE FROM NGEN_SEARCH_HISTORY WHERE LOGIN_NAME IN ('t_rest', 't_rest2')" }, ref sResults, ref sErr);
        }

        [Fact]
        public void Every_message_id_the_files_use_has_a_text()
        {
            // CallerFilePath yields this file's path at compile time. The src folder two levels up
            // is then read, top level only.
            string sSrc = Path.Combine(Path.GetDirectoryName(ThisFile()), "..", "..", "src");
            // Collects, once each, every id written as a literal "M_" plus digits inside
            // GetMessage("...").
            List<string> oIds = Directory.GetFiles(sSrc, "*.cs")
                .SelectMany(f => Regex.Matches(File.ReadAllText(f), "GetMessage\\(\"(M_\\d+)\"\\)").Cast<Match>().Select(m => m.Groups[1].Value))
                .Distinct().ToList();
            Assert.NotEmpty(oIds);
            // GetMessage returning the id itself, or blank text, counts as an id with no text.
            Assert.DoesNotContain(oIds, s => WMsg.MsgManager.GetMessage(s) == s || WMsg.MsgManager.GetMessage(s).Trim() == "");
        }

        private static string ThisFile([CallerFilePath] string sPath = "")
        {
            return sPath;
        }
    }
}
