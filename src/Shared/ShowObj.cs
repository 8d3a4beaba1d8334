using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Shared
{
    /// <summary>
    /// What the forms show through Tools.oIShowObj: lists of rows with a message, the place a
    /// file was written to, and whether a file is open elsewhere.
    /// </summary>
    public class ShowObj
    {
        private string sCaption;

        public ShowObj()
        {
            sCaption = ConfigurationManager.AppSettings["ApplicationName"] ?? string.Empty;
        }

        /// <summary>
        /// Shows sMessage over the tables of oDsTables that have rows, one tab each, in frmHelpGrid
        /// with OK and Cancel. rsPressedButton gets "OK" or "Cancel". sWindowKey names the caller's
        /// window; bInfoOnly: the rows are shown for information, and the caller acts on no button.
        /// 1 / -1.
        /// </summary>
        public int ShowMultipleHelpWindow(string sMessage, DataSet oDsTables, string sWindowKey, bool bInfoOnly, ref string rsPressedButton)
        {
            rsPressedButton = "Cancel";
            try
            {
                DataSet oDsShown = new DataSet();
                if (oDsTables != null)
                {
                    foreach (DataTable oTable in oDsTables.Tables)
                        if (oTable.Rows.Count > 0) oDsShown.Tables.Add(oTable.Copy());
                }
                using (Form oFrmHelpGrid = new NumberGenerator.frmHelpGrid(sMessage, oDsShown))
                {
                    oFrmHelpGrid.StartPosition = FormStartPosition.CenterScreen;
                    if (oFrmHelpGrid.ShowDialog() == DialogResult.OK)
                        rsPressedButton = "OK";
                }
                return 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show((ex.InnerException ?? ex).Message, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return -1;
            }
        }

        /// <summary>
        /// Tells the user where the file was written.
        /// </summary>
        public void showCopyCompleted(int iCount, string sFilePath, bool bOpenFolder, object oOwner)
        {
            MessageBox.Show("The file was written to:\r\n" + sFilePath, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// True when the file exists and cannot be opened exclusively, that is, another program
        /// has it open.
        /// </summary>
        public bool FileInUse(string sPath)
        {
            if (!File.Exists(sPath)) return false;
            try
            {
                using (FileStream oStream = new FileStream(sPath, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                }
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }
    }
}
