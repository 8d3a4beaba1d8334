using System;
using System.Data;
using System.Windows.Forms;
using MySqlConnector;

namespace Search
{
    /// <summary>
    /// The look-for history of the search boxes: each login keeps its own texts per module in
    /// NGEN_SEARCH_HISTORY, newest first, each text once.
    /// </summary>
    public class CommomSearch
    {
        public enum SearhModule
        {
            NUMBERGENBLOCKMASTER,
            NUMBERING_TEMPLATE
        }

        private Shared.Tools oTools;

        public CommomSearch(ref Shared.Tools roTools)
        {
            oTools = roTools;
        }

        /// <summary>
        /// Replaces the combo's items with the texts this login saved for the module, newest
        /// first. 1 / -1.
        /// </summary>
        public int FillSearchCombo(ToolStripComboBox oCombo, SearhModule eModule)
        {
            int iRet = -1;
            bool bOpened = false;
            MySqlConnection oCon = oTools.Native;
            try
            {
                if (oCon.State != ConnectionState.Open) { oCon.Open(); bOpened = true; }
                using (MySqlCommand oCmd = new MySqlCommand("SELECT SEARCH_TEXT FROM NGEN_SEARCH_HISTORY WHERE LOGIN_NAME=@login AND MODULE_NAME=@module ORDER BY SEARCH_ID DESC", oCon))
                {
                    oCmd.Parameters.AddWithValue("@login", oTools.LoginName);
                    oCmd.Parameters.AddWithValue("@module", eModule.ToString());
                    using (MySqlDataReader oReader = oCmd.ExecuteReader())
                    {
                        oCombo.Items.Clear();
                        while (oReader.Read())
                            oCombo.Items.Add(oReader.GetString(0));
                    }
                }
                iRet = 1;
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "FillSearchCombo", "CommomSearch", "NumberGenerator"); }
                catch { }
            }
            finally
            {
                if (bOpened) oCon.Close();
            }
            return iRet;
        }

        /// <summary>
        /// Stores the combo's current text as this login's newest search for the module and puts
        /// it first in the combo. An empty text is not stored. 1 / -1.
        /// </summary>
        public int SaveSearchCombo(ToolStripComboBox oCombo, SearhModule eModule)
        {
            int iRet = -1;
            bool bOpened = false;
            MySqlConnection oCon = oTools.Native;
            string sText = oCombo.Text.Trim();
            if (sText.Length == 0) return 1;
            try
            {
                if (oCon.State != ConnectionState.Open) { oCon.Open(); bOpened = true; }
                using (MySqlTransaction oTrans = oCon.BeginTransaction())
                using (MySqlCommand oCmd = new MySqlCommand("DELETE FROM NGEN_SEARCH_HISTORY WHERE LOGIN_NAME=@login AND MODULE_NAME=@module AND SEARCH_TEXT=@text; " +
                    "INSERT INTO NGEN_SEARCH_HISTORY (LOGIN_NAME, MODULE_NAME, SEARCH_TEXT) VALUES (@login, @module, @text)", oCon, oTrans))
                {
                    oCmd.Parameters.AddWithValue("@login", oTools.LoginName);
                    oCmd.Parameters.AddWithValue("@module", eModule.ToString());
                    oCmd.Parameters.AddWithValue("@text", sText);
                    oCmd.ExecuteNonQuery();
                    oTrans.Commit();
                }
                // The combo shows the new history without a reload; the typed text stays.
                string sTyped = oCombo.Text;
                for (int i = oCombo.Items.Count - 1; i >= 0; i--)
                    if (string.Equals(oCombo.Items[i].ToString(), sText, StringComparison.OrdinalIgnoreCase)) oCombo.Items.RemoveAt(i);
                oCombo.Items.Insert(0, sText);
                oCombo.Text = sTyped;
                iRet = 1;
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "SaveSearchCombo", "CommomSearch", "NumberGenerator"); }
                catch { }
            }
            finally
            {
                if (bOpened) oCon.Close();
            }
            return iRet;
        }
    }
}
