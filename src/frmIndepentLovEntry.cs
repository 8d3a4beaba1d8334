/*
 * Dialog that adds one entry to, or edits the description of one entry in, the value list of a
 * number-generator template block. The constructor copies the caller's template and list DataSets.
 * Load reads DATA_TYPE and LENGTH from the first template row, then shows either a numeric box or
 * a text box; in edit mode it also loads the chosen entry and locks its value. OK validates the
 * input, then sends it through cNumberGenerator (GetSchemaManageLOV and then ManageLOV) and
 * mirrors the result into oDSIndLOV. The caller reads oDSIndLOV back after the dialog closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;

using Nucleus_GateWay;



namespace NumberGenerator
{
    public partial class frmIndepentLovEntry : Form
    {
        /// <summary>
        /// Working copy of the caller's list, exposed so the caller can take the updated rows after
        /// the dialog closes; the caller's own DataSet is never changed here.
        /// </summary>
        public System.Data.DataSet oDSIndLOV = new System.Data.DataSet();

        /// <summary>
        /// Shared with the gateway objects and used for error logging and the message box caption.
        /// </summary>
        Shared.Tools oTools;
        private System.Data.DataSet oDSTemplate = new System.Data.DataSet();

        private string sTable = "";
        /// <summary>
        /// Filled in Load from the template's DATA_TYPE and compared case-insensitively with
        /// "NUMERIC" or "ALPHABET"; any other value matches neither branch anywhere in the form.
        /// </summary>
        private string sDataType = "";

        /// <summary>
        /// VALUE of the entry being edited, used as the key for Rows.Find.
        /// </summary>
        private string sValue = "";
        /// <summary>
        /// 0 adds an entry and 1 edits one; with any other value, OK validates and closes without
        /// saving.
        /// </summary>
        private int iTask = -1;

        /// <summary>
        /// Builds only the controls; the template, tools and list stay at their defaults and iTask
        /// stays -1.
        /// </summary>
        public frmIndepentLovEntry()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both DataSets are copied, so the only reference kept from the caller is oTools; fields
        /// are set before InitializeComponent, and Load reads them later when the form is shown.
        /// </summary>
        public frmIndepentLovEntry(int iFTask, string sEValue, ref System.Data.DataSet roDSTemplate, ref System.Data.DataSet roDsIndLOV, ref Shared.Tools roTools)
        {
            oDSTemplate = roDSTemplate.Copy();
            oTools = roTools;
            iTask = iFTask;
            sValue = sEValue;
            oDSIndLOV = roDsIndLOV.Copy();

            InitializeComponent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching oDSIndLOV, so the caller's view of the list stays as it was
            // passed in.
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Receives the error text that the gateway calls in AddLOV and EditLOV turn into
            // exceptions.
            string sErr = "";

            try
            {

                // Validation runs first, so nothing reaches the gateway until the description and
                // value pass.
                if (txtDesc.Text.Trim() == string.Empty)
                    throw new Exception("Please enter a description.");
                if (sDataType.ToUpper() == "ALPHABET")
                {
                    if (txtValue.Text.Trim() == string.Empty)
                        throw new Exception("Please enter a value.");
                }
                else if (sDataType.ToUpper() == "NUMERIC")
                {
                    if (nudValue.Value.ToString().Trim() == string.Empty)
                        throw new Exception("Please enter a value.");

                    // Counts the characters of the value's text against the template LENGTH; with
                    // LENGTH 3, a value of 1234 gives "1234", whose 4 characters exceed 3, so it
                    // is rejected. An empty template skips this check.
                    if (oDSTemplate != null && oDSTemplate.Tables.Count > 0 && oDSTemplate.Tables[0].Rows.Count > 0)
                    {
                        int iBlocklength = Convert.ToInt32(oDSTemplate.Tables[0].Rows[0]["LENGTH"].ToString().Trim());
                        if (nudValue.Value.ToString().Trim().Length > iBlocklength)
                            throw new Exception("Given block value length exceeds defined length of block. The defined length of the block is : " + iBlocklength.ToString() + ".");
                    }
                }
                if (iTask == 0)
                    AddLOV(ref sErr);
                else if (iTask == 1)
                    EditLOV(sValue, ref sErr);

                // Reached only when no exception was raised; on failure the form stays open so the
                // user can correct the input.
                this.Close();
            }
            catch (Exception ex)
            {
                // A failure while logging is swallowed so the user still sees the original
                // message.
                try
                {
                oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "NumberGenerator");
                }
                catch
                {
                }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Adds the entry in two steps: first through the gateway, then as a matching row in
        /// oDSIndLOV. Any exception goes up to btnOK_Click.
        /// </summary>
        private void AddLOV(ref string rsErr)
        {
            string[] saPrimaryKeyCollection = new string[1];
            string[] saParam = new string[1];
            int ipCount = 1;
            int iBlockLength = 0;
            string sTable = string.Empty;
            System.Data.DataRow dr = null;
            System.Data.DataSet odsIndLovInput = new System.Data.DataSet();
            string sQuery = string.Empty;
            NumberGen oNumberGen = new NumberGen(ref oTools);

            Nucleus_GateWay.cNumberGenerator oCNumGen = new Nucleus_GateWay.cNumberGenerator(ref oTools);
            System.Data.DataSet oDsInput = null;
            System.Data.DataRow drrow = null;
            Shared.NucleusEnumerators.ReturnCode_Nucleus iRetVal = Shared.NucleusEnumerators.ReturnCode_Nucleus.ERROR;

            try
            {
                // The schema call supplies oDsInput with an INPUT_MAIN table; an ERROR return
                // turns rsErr into an exception.
                if (oCNumGen.GetSchemaManageLOV((int)Shared.NucleusEnumerators.Operation.ADD, ref oDsInput, ref rsErr) == Shared.NucleusEnumerators.ReturnCode_Nucleus.ERROR)
                {
                    throw new Exception(rsErr);
                }

                drrow = oDsInput.Tables["INPUT_MAIN"].NewRow();
                drrow["PROCESS_ID"] = 1;
                // Template and block identifiers come from the first template row, the same row
                // Load read.
                drrow["TEMPLATE_ID"] = oDSTemplate.Tables[0].Rows[0]["TEMPLATE_ID"];
                drrow["BLOCK_ID"] = oDSTemplate.Tables[0].Rows[0]["BLOCK_ID"];
                // A data type other than ALPHABET or NUMERIC leaves VALUE unset.
                if (sDataType.ToUpper() == "ALPHABET")
                    drrow["VALUE"] = txtValue.Text.Trim();
                else if (sDataType.ToUpper() == "NUMERIC")
                    drrow["VALUE"] = nudValue.Value;
                drrow["DESCRIPTION"] = txtDesc.Text.Trim();
                oDsInput.Tables["INPUT_MAIN"].Rows.Add(drrow);


                iRetVal = oCNumGen.ManageLOV((int)Shared.NucleusEnumerators.Operation.ADD, ref oDsInput, ref rsErr);
                if (iRetVal == Shared.NucleusEnumerators.ReturnCode_Nucleus.ERROR)
                {
                    throw new Exception(rsErr);
                }


                // The local row is added only after ManageLOV succeeds, so a failed add leaves
                // oDSIndLOV unchanged.
                dr = oDSIndLOV.Tables[0].NewRow();
                dr["DESCRIPTION"] = txtDesc.Text.Trim();
                if (sDataType.ToUpper() == "ALPHABET")
                    dr["VALUE"] = txtValue.Text.Trim();
                else if (sDataType.ToUpper() == "NUMERIC")
                    dr["VALUE"] = nudValue.Value;
                // Taken from the input row after ManageLOV, which receives oDsInput by ref; this
                // is how the local row gets the list id the gateway assigned.
                dr["NGEN_LIST_ID"] = oDsInput.Tables["INPUT_MAIN"].Rows[0]["NGEN_LIST_ID"];
                dr["TEMPLATE_ID"] = oDSTemplate.Tables[0].Rows[0]["TEMPLATE_ID"];
                oDSIndLOV.Tables[0].Rows.Add(dr);



                // Marks the new row as unchanged, so the caller receives a list with no pending
                // Added rows.
                oDSIndLOV.AcceptChanges();
            }
            finally
            {
                oNumberGen = null;
            }
        }


        /// <summary>
        /// The parameter shadows the sValue field. Rows.Find depends on the primary key that Load
        /// sets on VALUE; numeric values are searched as Int32, so the type of the key column must
        /// match.
        /// </summary>
        private void EditLOV(string sValue, ref string rsErr)
        {
            string[] saPrimaryKeyCollection = new string[1];
            string[] saParam = new string[1];
            string sQuery = "";
            System.Data.DataRow dr = null;
            int ipCount = 1;

            Nucleus_GateWay.cNumberGenerator oCNumGen = new Nucleus_GateWay.cNumberGenerator(ref oTools);
            System.Data.DataSet oDsInput = null;
            System.Data.DataRow drrow = null;
            Shared.NucleusEnumerators.ReturnCode_Nucleus iRetVal = Shared.NucleusEnumerators.ReturnCode_Nucleus.ERROR;

            if (sDataType.ToUpper() == "NUMERIC")
                dr = oDSIndLOV.Tables[0].Rows.Find(Convert.ToInt32(sValue));
            else if (sDataType.ToUpper() == "ALPHABET")
                dr = oDSIndLOV.Tables[0].Rows.Find(sValue);



            // This method has no try block; errors reach btnOK_Click.
            if (oCNumGen.GetSchemaManageLOV((int)Shared.NucleusEnumerators.Operation.EDIT, ref oDsInput, ref rsErr) == Shared.NucleusEnumerators.ReturnCode_Nucleus.ERROR)
            {
                throw new Exception(rsErr);
            }

            drrow = oDsInput.Tables["INPUT_MAIN"].NewRow();
            drrow["PROCESS_ID"] = 1;
            // The gateway edit is keyed by the NGEN_LIST_ID of the row found locally, not by
            // VALUE.
            drrow["NGEN_LIST_ID"] = dr["NGEN_LIST_ID"];
            if (sDataType.ToUpper() == "ALPHABET")
                drrow["VALUE"] = txtValue.Text.Trim();
            else if (sDataType.ToUpper() == "NUMERIC")
                drrow["VALUE"] = nudValue.Value;
            drrow["DESCRIPTION"] = txtDesc.Text.Trim();
            oDsInput.Tables["INPUT_MAIN"].Rows.Add(drrow);


            iRetVal = oCNumGen.ManageLOV((int)Shared.NucleusEnumerators.Operation.EDIT, ref oDsInput, ref rsErr);
            if (iRetVal == Shared.NucleusEnumerators.ReturnCode_Nucleus.ERROR)
            {
                throw new Exception(rsErr);
            }

            // Only the description is updated locally, because Load disables the value control in
            // edit mode.
            dr["DESCRIPTION"] = txtDesc.Text.Trim();
            oDSIndLOV.AcceptChanges();

        }

        /// <summary>
        /// Must run before OK, since it fills sDataType and, in edit mode, sets the primary key
        /// that EditLOV's lookup needs.
        /// </summary>
        private void frmIndepentLovEntry_Load(object sender, EventArgs e)
        {
            int iBlockLength = 0;
            string sMaxVal = "";

            try
            {
                sDataType = oDSTemplate.Tables[0].Rows[0]["DATA_TYPE"].ToString().Trim();
                iBlockLength = Convert.ToInt32(oDSTemplate.Tables[0].Rows[0]["LENGTH"].ToString().Trim());

                if (sDataType.ToUpper() == "NUMERIC")
                {
                    nudValue.Visible = true;
                    txtValue.Visible = false;

                    // Padding an empty string to nine '9's caps the numeric box at 999,999,999
                    // whatever the block length; btnOK_Click enforces LENGTH instead.
                    sMaxVal = sMaxVal.PadRight(9, '9');
                    nudValue.Maximum = Convert.ToDecimal(sMaxVal.ToString());
                }
                else if (sDataType.ToUpper() == "ALPHABET")
                {
                    nudValue.Visible = false;
                    txtValue.Visible = true;
                    // Stops typing past the block length, e.g. five characters when LENGTH is 5.
                    txtValue.MaxLength = iBlockLength;
                }

                if (iTask == 1)
                {
                    if (sValue.Trim() != string.Empty)
                    {
                        DataRow dr = null;

                        // Makes VALUE the key for Rows.Find here and in EditLOV; setting it throws
                        // if the column holds duplicate or null values.
                        oDSIndLOV.Tables[0].PrimaryKey = new DataColumn[] { oDSIndLOV.Tables[0].Columns["VALUE"] };
                        if (sDataType.ToUpper() == "NUMERIC")
                            dr = oDSIndLOV.Tables[0].Rows.Find(Convert.ToInt32(sValue));
                        else if (sDataType.ToUpper() == "ALPHABET")
                            dr = oDSIndLOV.Tables[0].Rows.Find(sValue);

                        txtDesc.Text = dr["DESCRIPTION"].ToString();
                        if (sDataType.ToUpper() == "ALPHABET")
                        {
                            txtValue.Text = dr["VALUE"].ToString();
                            // The value is locked because it is the lookup key, so an edit can
                            // change only the description.
                            txtValue.Enabled = false;
                        }
                        else if (sDataType.ToUpper() == "NUMERIC")
                        {
                            nudValue.Value = Convert.ToInt32(dr["VALUE"].ToString());
                            nudValue.Enabled = false;
                        }
                    }
                }

                Shared.CWEIManager oCWEIMgr = null;
                oCWEIMgr = new Shared.CWEIManager(ref oTools);
                object oForm = this;
                string sErr = string.Empty;
                // Gives the shared manager the module name, the form name and the form itself; its
                // return value does not change what happens next.
                if (oCWEIMgr.Initialise(Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref oForm, ref sErr) == 1)
                {
                }
            }
            catch (Exception ex)
            {
                // Same handling as in btnOK_Click: try to log, ignore any failure to log, then
                // show the message.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "NumberGenerator");
                }
                catch 
                { 
                }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
