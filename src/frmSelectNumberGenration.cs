/*
 * Shows the number-generation templates of one fixed module in a tree list and lets the user
 * choose one. Load fills the list from NGEN_TEMPLATE_MASTER and then runs the CWEIManager
 * initialisation. Select, or a double-click on the list, copies the id, code and description of
 * the first selected row into the public fields and sets IsAction before closing. Exit only hides
 * the form and does not touch IsAction, so the caller reads IsAction to tell a choice from a
 * cancel.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;

namespace NumberGenerator
{
	public partial class frmSelectNumberGenration : System.Windows.Forms.Form
	{

		Shared.Tools oTools;
		public frmSelectNumberGenration(ref Shared.Tools roTools)
		{
			InitializeComponent();
			oTools =roTools;
		}


		private void FillNumGenTemplate()
		{
			int iRetVal = -1;
			string sErrorDesc = "";
			string[] arrsDataRequested = new string[1];
			System.Data.DataSet DSNumbers = new System.Data.DataSet();

			try
			{
				arrsDataRequested[0]="*,Select TEMPLATE_ID AS TMPL_ID,TEMPLATE_CODE AS TMPL_CODE,TEMPLATE_DESC AS TMPL_DESC FROM NGEN_TEMPLATE_MASTER WHERE MODULE_ID="+  17.ToString();

				iRetVal = oTools.GetData(oTools.Native,arrsDataRequested,ref DSNumbers,ref sErrorDesc);
				// A -1 result is turned into an exception so that its error text reaches the
				// message box below.
				if(iRetVal == -1)
					throw new Exception(sErrorDesc);
				if(DSNumbers != null && DSNumbers.Tables.Count >0)
				{
					xtlNumTemplate.KeyFieldName="TMPL_Id";
					xtlNumTemplate.DataSource=DSNumbers.Tables[0].DefaultView;
				}
			}
			catch(Exception exp)
			{
				MessageBox.Show (exp.Message, oTools.ApplicationName, MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}
		private void frmSelectNumberGenration_Load(object sender, System.EventArgs e)
		{
			try
			{
				FillNumGenTemplate();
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

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(xtlNumTemplate.Selection.Count > 0)
				{
					// Convert.ToInt32 throws on a non-numeric TMPL_ID; the catch then shows the
					// message and the form stays open, because Close is skipped.
					iTMPLID = System.Convert.ToInt32(xtlNumTemplate.Selection[0]["TMPL_ID"].ToString());
					sTmplCode = xtlNumTemplate.Selection[0]["TMPL_CODE"].ToString();
					sTmplDescr = xtlNumTemplate.Selection[0]["TMPL_DESC"].ToString() ;
					IsAction = true;
				}
				Close();

			}
			catch (Exception exp)
			{
				MessageBox.Show (exp.Message, oTools.ApplicationName, MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}

		private void xtlNumTemplate_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			try
			{
				// btnSelect_Click does not read its EventArgs argument, so null is passed.
				EventArgs mea  =null;
				btnSelect_Click(sender,mea);
			}
			catch (Exception )
			{
			}
			

		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}


	}						

}
