/*
 * Lets the user pick one deleted generated number for a module, optionally limited to one
 * template, and returns it through sSelectedNumber. The constructor stores the tools object and
 * both ids; Load then queries and binds the tree list before the CWEIManager initialisation runs.
 * OK, or a double-click on the list, copies GEN_NO from the first selected row, and both OK and
 * Close only hide the form, so sSelectedNumber stays empty when nothing was selected.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;

namespace NumberGenerator
{
	public partial class frmSelectDeletedNumber : System.Windows.Forms.Form
	{
		public frmSelectDeletedNumber(ref Shared.Tools roTools, int viModuleId,  int viTmplId)
		{
			InitializeComponent();				
			oTools = roTools;
            iModuleId = viModuleId;
            // An iTmplId of -1 means GetDeletedNumbers applies no template filter.
            iTmplId = viTmplId;
		}


		private void frmSelectDeletedNumber_Load(object sender, System.EventArgs e)
		{
			try
			{
                GetDeletedNumbers();
				Shared.CWEIManager oCWEI = null;
				object oParentForm = null;
				oCWEI = new Shared.CWEIManager(ref oTools);
				oParentForm = this;
				string sError = string.Empty;
				if(oCWEI.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name,this.Name, ref oParentForm, ref sError) ==  1)
				{ }
			}
		catch
		{}
		} 
	
	
        private void GetDeletedNumbers()
        {
            string[] asDataRequested = new string[1];
            string sErrDesc = string.Empty;
            int iRetVal = -1;

            // With -1 the query returns deleted numbers for every template in the module; any
            // other value adds a TEMPLATE_ID condition.
            if (iTmplId == -1)
            {
                asDataRequested[0] = "*,SELECT ND.TEMPLATE_ID AS TMPL_ID,TEMPLATE_CODE AS TMPL_CODE,GEN_NO FROM NGEN_NUMBER_DETAILS ND "
                + "INNER JOIN NGEN_TEMPLATE_MASTER TM  ON ND.TEMPLATE_ID=TM.TEMPLATE_ID "
                + "WHERE TM.MODULE_ID=" + iModuleId.ToString() + " AND ND.IS_DELETED=1";
            }
            else
            {
                asDataRequested[0] = "*,SELECT ND.TEMPLATE_ID AS TMPL_ID,TEMPLATE_CODE AS TMPL_CODE,GEN_NO FROM NGEN_NUMBER_DETAILS ND "
                + "INNER JOIN NGEN_TEMPLATE_MASTER TM  ON ND.TEMPLATE_ID=TM.TEMPLATE_ID "
                + "WHERE TM.MODULE_ID=" + iModuleId.ToString() + " AND ND.IS_DELETED=1 AND ND.TEMPLATE_ID=" + iTmplId.ToString();
            }

            // A return of -1 means the query failed; the list is then left unbound and no error is
            // shown.
            iRetVal = oTools.GetData(oTools.Native, asDataRequested, ref oDsNumbers, ref sErrDesc);
            if (iRetVal != -1)
            {
                if (oDsNumbers != null && oDsNumbers.Tables.Count > 0)
                {
                    xtlDelNumbers.KeyFieldName = "TMPL_Id";
                    xtlDelNumbers.DataSource = oDsNumbers.Tables[0].DefaultView;
                }
            }            
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (xtlDelNumbers.Selection.Count > 0)
                sSelectedNumber = xtlDelNumbers.Selection[0]["GEN_NO"].ToString();

            this.Hide();
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Hide();
        }

        private void xtlDelNumbers_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            EventArgs ev = new EventArgs();
            // A double-click goes through the OK path, so it selects and hides the form in one
            // step.
            btnOK_Click(sender, ev);
        }
	}						
}
