/*
 * Shows a read-only list of template codes and descriptions taken from the first table of a
 * DataSet the caller supplies. The two-argument constructor keeps the caller's tools object and
 * the DataSet reference. Load clears the tree list and binds it to that table's default view,
 * keyed on TEMPLATE_CODE. It then passes the form, its module name and its form name to
 * Shared.CWEIManager.Initialise. Any failure in Load is written to the error log and shown in a
 * message box.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using System.Data;

namespace NumberGenerator
{
    public partial class frmWhereUsed : Form
    {
        private Shared.Tools oTools;
        private WSecurity.Tools oSecurity;

        private System.Data.DataSet oDsTemplate = new DataSet();

        #region Constructors
        public frmWhereUsed()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Stores the caller's DataSet reference itself, not a copy, so later changes the caller
        /// makes to its first table are seen through the bound view.
        /// </summary>
        public frmWhereUsed(ref Shared.Tools roTools, System.Data.DataSet oDs)
        {
            InitializeComponent();

            oTools = roTools;
            oDsTemplate = oDs;
        }
        #endregion


        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void frmWhereUsed_Load(object sender, EventArgs e)
        {
            try
            {
                xtlWhereused.Nodes.Clear();
                xtlWhereused.KeyFieldName = "TEMPLATE_CODE";
                // Throws when the DataSet has no tables, as with the empty DataSet the
                // parameterless constructor leaves in place; the catch below logs and shows it.
                xtlWhereused.DataSource = oDsTemplate.Tables[0].DefaultView;
                Shared.CWEIManager oCWEI = null;
                object fromObject = null;
                oCWEI = new Shared.CWEIManager(ref oTools);
                fromObject = this;
                string sErrMsg = string.Empty;
                int iRetVal = oCWEI.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name,
                    ref fromObject, ref sErrMsg);
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "NumberGenerator");
                }
                catch
                {
                }
                MessageBox.Show(Ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }
    }
}
