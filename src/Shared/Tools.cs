namespace Shared
{
    using MySqlConnector;
    using System;
    using System.Configuration;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// The one object every class of the module is handed: database access, settings of the
    /// signed-in session, error logging and small helpers. Methods return 1 on success and -1
    /// with the error text in the ref string.
    /// </summary>
    public class Tools
    {
        /// <summary>
        /// The database handle passed as the first argument of GetData and ExecuteSQL.
        /// </summary>
        public MySqlConnection Native;
        public string ApplicationName;
        public string LoginName;
        public string sToken;
        /// <summary>
        /// Shows help windows, file messages and tells whether a file is in use.
        /// </summary>
        public ShowObj oIShowObj = new ShowObj();

        public Tools()
        {
            Native = new MySqlConnection(ConfigurationManager.AppSettings["ConnectionString"]);
            LoginName = ConfigurationManager.AppSettings["LoginName"];
            ApplicationName = ConfigurationManager.AppSettings["ApplicationName"];
            sToken = SignIn.SignIn.Issue(LoginName);
            ModalDialogs.Install();
        }

        /// <summary>
        /// Runs each non-null "&lt;name&gt;,&lt;SQL&gt;" element, split on its first comma, and
        /// puts one table a statement into a new DataSet that replaces oDs. The name "*" gives
        /// TS_Table&lt;i&gt;, i being the table's position among the results.
        /// </summary>
        public int GetData(object oNative, string[] sSqls, ref DataSet oDs, ref string sErr)
        {
            int iRet = -1;
            MySqlConnection oCon = (MySqlConnection)oNative;
            bool bOpened = false;
            try
            {
                DataSet oDsResult = new DataSet();
                if (oCon.State != ConnectionState.Open)
                {
                    oCon.Open();
                    bOpened = true;
                }
                for (int i = 0; i < sSqls.Length; i++)
                {
                    if (sSqls[i] == null)
                        continue;
                    int iComma = sSqls[i].IndexOf(',');
                    string sName = sSqls[i].Substring(0, iComma).Trim();
                    DataTable oTable = new DataTable(sName == "*" ? "TS_Table" + oDsResult.Tables.Count : sName);
                    using (MySqlCommand oCmd = new MySqlCommand(SqlServer.TSql.ToMariaDb(sSqls[i].Substring(iComma + 1)), oCon))
                    using (MySqlDataAdapter oDa = new MySqlDataAdapter(oCmd))
                        oDa.Fill(oTable);
                    oDsResult.Tables.Add(oTable);
                }
                oDs = oDsResult;
                iRet = 1;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
            }
            finally
            {
                if (bOpened) oCon.Close();
            }
            return iRet;
        }

        /// <summary>
        /// Runs the statements in order in one transaction; sResults gets each one's count of
        /// rows affected.
        /// </summary>
        public int ExecuteSQL(object oNative, string[] sSqls, ref string[] sResults, ref string sErr)
        {
            int iRet = -1;
            MySqlConnection oCon = (MySqlConnection)oNative;
            bool bOpened = false;
            MySqlTransaction oTrans = null;
            try
            {
                if (oCon.State != ConnectionState.Open)
                {
                    oCon.Open();
                    bOpened = true;
                    oTrans = oCon.BeginTransaction();
                }
                string[] sAffected = new string[sSqls.Length];
                for (int i = 0; i < sSqls.Length; i++)
                {
                    if (sSqls[i] == null)
                        continue;
                    using (MySqlCommand oCmd = new MySqlCommand(SqlServer.TSql.ToMariaDb(sSqls[i]), oCon, oTrans))
                        sAffected[i] = oCmd.ExecuteNonQuery().ToString();
                }
                if (oTrans != null) oTrans.Commit();
                sResults = sAffected;
                iRet = 1;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                if (oTrans != null) oTrans.Rollback();
            }
            finally
            {
                if (bOpened) oCon.Close();
            }
            return iRet;
        }

        /// <summary>
        /// Makes text safe inside an N'...' literal.
        /// </summary>
        public string CompileSQL(string sText)
        {
            return sText == null ? "" : sText.Replace("'", "''");
        }

        /// <summary>
        /// The database server's date and time as yyyy-MM-dd HH:mm:ss.
        /// </summary>
        public int GetDate(ref string sDate, ref string sErr)
        {
            DataSet oDs = null;
            if (GetData(Native, new string[] { "*,SELECT DATE_FORMAT(NOW(), '%Y-%m-%d %H:%i:%s') AS SERVER_DATE" }, ref oDs, ref sErr) != 1)
                return -1;
            sDate = oDs.Tables[0].Rows[0][0].ToString();
            return 1;
        }

        /// <summary>
        /// Hands out the value of the counter column and advances it by one, in one statement.
        /// </summary>
        public int GetNextID(string sCounterColumn, string sCounterTable, ref int iId, ref string sErr)
        {
            try
            {
                Native.Open();
                using (MySqlCommand oCmd = new MySqlCommand("UPDATE `" + sCounterTable + "` SET `" + sCounterColumn + "` = LAST_INSERT_ID(`" + sCounterColumn + "`) + 1", Native))
                    if (oCmd.ExecuteNonQuery() != 1)
                        throw new Exception("The counter " + sCounterColumn + " of " + sCounterTable + " has no row.");
                using (MySqlCommand oCmd = new MySqlCommand("SELECT LAST_INSERT_ID()", Native))
                    iId = Convert.ToInt32(oCmd.ExecuteScalar());
                return 1;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                return -1;
            }
            finally
            {
                Native.Close();
            }
        }

        public int ConvertToInt(string sValue)
        {
            int iValue;
            return int.TryParse(sValue, out iValue) ? iValue : 0;
        }

        public static bool IsNumeric(string sValue)
        {
            int iValue;
            return int.TryParse(sValue, out iValue);
        }

        /// <summary>
        /// sText repeated iCount times.
        /// </summary>
        public string GetString(string sText, int iCount)
        {
            return new StringBuilder().Insert(0, sText, iCount).ToString();
        }

        /// <summary>
        /// The text of a message as it is shown to the user; the code names the message.
        /// </summary>
        public string GetMessage(string sText, int iCode, bool bShowCode)
        {
            return bShowCode ? sText + " (" + iCode + ")" : sText;
        }

        /// <summary>
        /// Shows a status message; an empty one clears it.
        /// </summary>
        public void Msg(string sMessage = "")
        {
            if (sMessage != "")
                Console.WriteLine(sMessage);
        }

        /// <summary>
        /// Renews the session: a new token for the signed-in login.
        /// </summary>
        public int Relogin(ref string sMsg)
        {
            sToken = SignIn.SignIn.Issue(LoginName);
            if (sToken == string.Empty)
            {
                sMsg = "The session could not be renewed.";
                return -1;
            }
            return 1;
        }

        public void ShowHelp_Event()
        {
            MessageBox.Show("No help is installed for this module.", ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 1 when the file is within the size allowed by the setting AllowedFileSizeMB; else -1
        /// with the reason in sMsg.
        /// </summary>
        public int CheckFileSizeExceedsAllowedSize(long lBytes, bool bShowMessage, ref string sMsg)
        {
            long lAllowedMB = Convert.ToInt64(ConfigurationManager.AppSettings["AllowedFileSizeMB"]);
            if (lBytes <= lAllowedMB * 1024 * 1024)
                return 1;
            sMsg = "The file is larger than the allowed size of " + lAllowedMB + " MB.";
            return -1;
        }

        /// <summary>
        /// Appends the error to the log file named by the setting ErrorLogFile.
        /// </summary>
        public void ErrorLog(string sException, string sMessage, string sProcedure, string sClass, string sModule)
        {
            string sFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["ErrorLogFile"]);
            File.AppendAllText(sFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + sModule + "." + sClass + "." + sProcedure + ": " + sMessage + Environment.NewLine + sException + Environment.NewLine);
        }
    }
}
