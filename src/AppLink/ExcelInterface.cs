using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using MiniExcelLibs;

namespace AppLink
{
    /// <summary>
    /// Writes and reads the .xlsx workbooks of the pre-defined block values.
    /// </summary>
    public class ExcelInterface
    {
        private Shared.Tools oTools;

        public ExcelInterface()
        {
        }

        public ExcelInterface(ref Shared.Tools roTools)
        {
            oTools = roTools;
        }

        /// <summary>
        /// Writes an empty template, one header cell sColumnTitle, as "&lt;block name&gt;.xlsx" in the
        /// folder of the ExcelFolder setting (empty: the temp folder). rsFileName comes in as the
        /// block name and goes back as the file's path; rsErr is empty on success. 1 / -1.
        /// </summary>
        public int GeneratePreDefinedBlockLovs_ExcelTemplateSSG(string sColumnTitle, ref string rsFileName, ref string rsErr)
        {
            int iRet = -1;
            rsErr = string.Empty;
            try
            {
                string sFolder = ConfigurationManager.AppSettings["ExcelFolder"];
                if (string.IsNullOrWhiteSpace(sFolder)) sFolder = Path.GetTempPath();
                Directory.CreateDirectory(sFolder);

                string sName = (rsFileName ?? string.Empty).Trim();
                foreach (char c in Path.GetInvalidFileNameChars()) sName = sName.Replace(c, '_');
                if (sName.Length == 0) sName = "PredefinedValues";
                string sPath = Path.Combine(sFolder, sName + ".xlsx");

                DataTable oTable = new DataTable("Sheet1");
                oTable.Columns.Add(sColumnTitle, typeof(string));
                MiniExcel.SaveAs(sPath, oTable, true, "Sheet1", ExcelType.XLSX, null, true);

                rsFileName = sPath;
                iRet = 1;
            }
            catch (Exception ex)
            {
                rsErr = ex.Message;
                LogError(ex, "GeneratePreDefinedBlockLovs_ExcelTemplateSSG");
            }
            return iRet;
        }

        /// <summary>
        /// Reads the first sheet of the workbook into roDs.Tables[0]: the first row's texts are the
        /// column names, every value comes as text. roDs is replaced. 1 / -1.
        /// </summary>
        public int GetExcelDataToDataSetSSG(string sPath, ref DataSet roDs)
        {
            int iRet = -1;
            try
            {
                DataTable oTable = new DataTable("Sheet1");
                // Read without a header row, the cells come keyed by column letter: the first row
                // names the columns (a header-only sheet still gives them), the rest are data.
                Dictionary<string, string> oHeaders = null;
                foreach (object oItem in MiniExcel.Query(sPath, false, null, ExcelType.XLSX, "A1", null))
                {
                    IDictionary<string, object> oRow = (IDictionary<string, object>)oItem;
                    if (oHeaders == null)
                    {
                        oHeaders = new Dictionary<string, string>();
                        foreach (KeyValuePair<string, object> oCell in oRow)
                        {
                            string sTitle = Convert.ToString(oCell.Value, CultureInfo.InvariantCulture);
                            if (string.IsNullOrEmpty(sTitle)) continue;
                            oTable.Columns.Add(sTitle, typeof(string));
                            oHeaders[oCell.Key] = sTitle;
                        }
                        continue;
                    }
                    DataRow oNew = oTable.NewRow();
                    bool bEmpty = true;
                    foreach (KeyValuePair<string, string> oHeader in oHeaders)
                    {
                        object oValue;
                        string sValue = oRow.TryGetValue(oHeader.Key, out oValue) ? Convert.ToString(oValue, CultureInfo.InvariantCulture) : string.Empty;
                        if (sValue.Length == 0) continue;
                        oNew[oHeader.Value] = sValue;
                        bEmpty = false;
                    }
                    // Rows left blank inside the sheet are not data.
                    if (!bEmpty) oTable.Rows.Add(oNew);
                }
                oTable.AcceptChanges();

                roDs = new DataSet();
                roDs.Tables.Add(oTable);
                iRet = 1;
            }
            catch (Exception ex)
            {
                LogError(ex, "GetExcelDataToDataSetSSG");
            }
            return iRet;
        }

        private void LogError(Exception ex, string sProcName)
        {
            try
            {
                if (oTools != null) oTools.ErrorLog(ex.ToString(), ex.Message, sProcName, "ExcelInterface", "NumberGenerator");
            }
            catch { }
        }
    }
}
