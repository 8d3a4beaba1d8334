/*
 * Shows a modal entry dialog that adds or edits one value-and-description pair in a list of values
 * tied to a template block, and sends it through cNumberGenerator. The constructor copies the
 * caller's datasets, the Load handler reads the block's data type and length from the template to
 * choose and limit the value control, and in edit mode prefills the fields from the matching row.
 * OK validates the input, then AddLOV or EditLOV fetches an input schema, fills it, calls
 * ManageLOV and mirrors the change into the public oDSIndLOV copy. Both buttons hide the form
 * rather than close it.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Shared;
using Nucleus_GateWay;

namespace NumberGenerator
{
    /// <summary>
    /// form to define a look up table with 2 columns
    /// </summary>
    public partial class frmDependentLOVEntry : Form
    {
        #region Private variables
        /// <summary>
        /// Shared with each cNumberGenerator this form creates, and the source of the application
        /// name used as every message box caption.
        /// </summary>
        private Tools oTools;
        private DataSet oDSTemplate = new DataSet();
        /// <summary>
        /// sDataType stays empty until Load sets it from the template; every later branch tests it
        /// against "ALPHABET" or "NUMERIC", and any other value leaves VALUE unset. sValue is the
        /// existing value being edited.
        /// </summary>
        private string sTable = "", sDataType = "", sValue = "";
        /// <summary>
        /// 0 means add and 1 means edit, as tested in btnOK_Click; -1 is the default.
        /// </summary>
        private int iTask = -1;
        /// <summary>
        /// Table 0 holds one row per dependent block, each with BLOCK_ID and BLK_NEW_VALUE, which
        /// AddLOV sends along with a new value.
        /// </summary>
        private DataSet oDSDepBlocks = new DataSet();
        #endregion Private variables

        #region Public variables
        /// <summary>
        /// AddLOV and EditLOV update this field, so the caller's own dataset stays unchanged and
        /// the result has to be read back from here.
        /// </summary>
        public DataSet oDSIndLOV = new DataSet();
        #endregion Public variables

        #region Constructors
        /// <summary>
        /// This is the default constructor when constructing new form with no parameterised information
        /// </summary>
        public frmDependentLOVEntry()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Overloaded constructor, constructs the form passing database datasets
        /// </summary>
        public frmDependentLOVEntry(int iFTask, string sEValue, ref DataSet roDSTemplate, ref DataSet roDsIndLOV, DataSet roDsDepBlocks, ref Tools roTools)
        {
            // DataSet.Copy duplicates structure and rows, so edits inside the dialog never reach
            // the passed-in datasets directly.
            oDSTemplate = roDSTemplate.Copy();
            oDSDepBlocks = roDsDepBlocks.Copy();
            oTools = roTools; iTask = iFTask;
            sValue = sEValue;
            oDSIndLOV = roDsIndLOV.Copy();
            InitializeComponent();
        }
        #endregion Constructors

        #region Events
        /// <summary>
        /// Close form event
        /// </summary>
        private void btnCancel_Click(Object sender, EventArgs e)
        {
            // Hide leaves the form and its fields in place instead of disposing them.
            Hide();
        }

        /// <summary>
        /// Add/Update the values in database
        /// </summary>
        private void btnOK_Click(Object sender, EventArgs e)
        {
            string sErr = "";
            try
            {
                // Validation failures are thrown as plain exceptions so the catch below shows them
                // and the dialog stays open.
                if (txtDesc.Text.Trim() == string.Empty) throw new Exception("Please enter a description.");
                if (sDataType.ToUpper() == "ALPHABET")
                {
                    if (txtValue.Text.Trim() == string.Empty) throw new Exception("Please enter a value.");
                }
                else if (sDataType.ToUpper() == "NUMERIC")
                {
                    if (nudValue.Value.ToString().Trim() == string.Empty) throw new Exception("Please enter a value.");
                }

                if (iTask == 0) AddLOV(ref sErr);
                else if (iTask == 1) EditLOV(sValue, ref sErr);
                // An AddLOV or EditLOV failure throws into the catch below and keeps the dialog
                // open. An iTask other than 0 or 1 saves nothing and just hides.
                Hide();
            }
            catch (Exception eX)
            {
                MessageBox.Show(eX.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void AddLOV(ref string rsErr)
        {
            string[] sFieldNames = new string[1]; string[] vFieldValues = new string[1];
            int iLangId = 1; DataRow oRow = null;
            string sMainSP = "", sSubSP = "";

            // A fresh engine is built for each save, sharing the form's Tools instance.
            cNumberGenerator oEngine = new cNumberGenerator(ref oTools);
            DataSet oDs = null; DataRow oDR = null;
            Shared.NucleusEnumerators.ReturnCode_Nucleus enumReturnCode = Shared.NucleusEnumerators.ReturnCode_Nucleus.Failed;
            try
            {
                // GetSchemaManageLOV fills oDs through the ref parameter; the code then relies on
                // its INPUT_MAIN and INPUT_DEPENDENT_BLOCK_DETAILS tables existing.
                if (oEngine.GetSchemaManageLOV((int)Shared.NucleusEnumerators.Operation.ADD, ref oDs, ref rsErr) == Shared.NucleusEnumerators.ReturnCode_Nucleus.Failed)
                {
                    throw (new Exception(rsErr));
                }

                oDR = oDs.Tables["INPUT_MAIN"].NewRow();
                oDR["PROCESS_ID"] = 1;
                // Template and block ids come from the first row of the template's first table.
                oDR["TEMPLATE_ID"] = oDSTemplate.Tables[0].Rows[0]["TEMPLATE_ID"];
                oDR["BLOCK_ID"] = oDSTemplate.Tables[0].Rows[0]["BLOCK_ID"];
                if (sDataType.ToUpper() == "ALPHABET") oDR["VALUE"] = txtValue.Text.Trim();
                else if (sDataType.ToUpper() == "NUMERIC")
                    oDR["VALUE"] = nudValue.Value;
                oDR["DESCRIPTION"] = txtDesc.Text.Trim();
                oDs.Tables["INPUT_MAIN"].Rows.Add(oDR);

                // When there are no dependent block rows, only the INPUT_MAIN row is sent.
                for (int i = 0; i < oDSDepBlocks.Tables[0].Rows.Count; i++)
                {
                    oDR = oDs.Tables["INPUT_DEPENDENT_BLOCK_DETAILS"].NewRow();
                    oDR["PROCESS_ID"] = 1;
                    oDR["BLOCK_ID"] = oDSDepBlocks.Tables[0].Rows[i]["BLOCK_ID"];
                    oDR["VALUE"] = oDSDepBlocks.Tables[0].Rows[i]["BLK_NEW_VALUE"];
                    oDs.Tables["INPUT_DEPENDENT_BLOCK_DETAILS"].Rows.Add(oDR);
                }

                // oDs goes by ref, so whatever ManageLOV writes back into it is visible
                // afterwards.
                enumReturnCode = oEngine.ManageLOV((int)Shared.NucleusEnumerators.Operation.ADD, ref oDs, ref rsErr);
                if (enumReturnCode == Shared.NucleusEnumerators.ReturnCode_Nucleus.Failed)
                {
                    throw (new Exception(rsErr));
                }

                if (oDSIndLOV != null && oDSIndLOV.Tables.Count > 0)
                {
                    oRow = null;
                    oRow = oDSIndLOV.Tables[0].NewRow();
                    oRow["DESCRIPTION"] = txtDesc.Text.Trim();

                    if (sDataType.ToUpper() == "ALPHABET") oRow["VALUE"] = txtValue.Text.Trim();
                    else if (sDataType.ToUpper() == "NUMERIC")
                        oRow["VALUE"] = nudValue.Value;
                    // The new list id is read from the INPUT_MAIN row only after ManageLOV has
                    // run, so it comes back through the ref dataset.
                    oRow["NGEN_LIST_ID"] = oDs.Tables["INPUT_MAIN"].Rows[0]["NGEN_LIST_ID"];
                    oRow["TEMPLATE_ID"] = oDSTemplate.Tables[0].Rows[0]["TEMPLATE_ID"];
                    oDSIndLOV.Tables[0].Rows.Add(oRow);
                    // AcceptChanges marks the added row Unchanged, so the local copy shows no
                    // pending edits.
                    oDSIndLOV.AcceptChanges();
                }
            }
            catch (Exception eX)
            {
                // Rewrapping keeps only the message, which btnOK_Click then shows.
                throw (new Exception(eX.Message));
            }
        }

        private void EditLOV(string sValue, ref string rsErr)
        {
            string[] sFieldNames = new string[1], vFieldValues = new string[1];
            string sSP = "";
            DataRow oDr = null;
            int iLanguageId = 1;

            cNumberGenerator oEngine = new cNumberGenerator(ref oTools);
            DataSet oDs = null; DataRow oDR = null;
            Shared.NucleusEnumerators.ReturnCode_Nucleus enumReturnCode = Shared.NucleusEnumerators.ReturnCode_Nucleus.Failed;

            // Rows.Find needs the primary key on VALUE that the Load handler sets in edit mode,
            // and a numeric value has to parse as Int32 first. Find returns null if no row has
            // that value.
            if (sDataType.ToUpper() == "NUMERIC")
                oDr = oDSIndLOV.Tables[0].Rows.Find(Convert.ToInt32(sValue));
            else if (sDataType.ToUpper() == "ALPHABET")
                oDr = oDSIndLOV.Tables[0].Rows.Find(sValue);

            if (oEngine.GetSchemaManageLOV((int)Shared.NucleusEnumerators.Operation.EDIT, ref oDs, ref rsErr) == Shared.NucleusEnumerators.ReturnCode_Nucleus.Failed)
            {
                throw (new Exception(rsErr));
            }

            oDR = oDs.Tables["INPUT_MAIN"].NewRow();
            oDR["PROCESS_ID"] = 1;
            // The existing row's NGEN_LIST_ID tells ManageLOV which entry to change.
            oDR["NGEN_LIST_ID"] = oDr["NGEN_LIST_ID"];
            if (sDataType.ToUpper() == "ALPHABET") oDR["VALUE"] = txtValue.Text.Trim();
            else if (sDataType.ToUpper() == "NUMERIC")
                oDR["VALUE"] = nudValue.Value;
            oDR["DESCRIPTION"] = txtDesc.Text.Trim();
            oDs.Tables["INPUT_MAIN"].Rows.Add(oDR);

            enumReturnCode = oEngine.ManageLOV((int)Shared.NucleusEnumerators.Operation.EDIT, ref oDs, ref rsErr);
            if (enumReturnCode == Shared.NucleusEnumerators.ReturnCode_Nucleus.Failed)
            {
                throw (new Exception(rsErr));
            }

            // Only the description is copied back into the local row. The value stays as found,
            // which matches Load disabling the value control in edit mode.
            oDr["DESCRIPTION"] = txtDesc.Text.Trim();
            oDSIndLOV.AcceptChanges();
        }
        #endregion Events

        #region Functions
        private void frmDependentLOVEntry_Load(object sender, EventArgs e)
        {
            int iLen = 0;
            string sMaxVal = "";

            try
            {
                sDataType = oDSTemplate.Tables[0].Rows[0]["DATA_TYPE"].ToString().Trim();

                // LENGTH sets both the numeric maximum and the text MaxLength below.
                iLen = Convert.ToInt32(oDSTemplate.Tables[0].Rows[0]["LENGTH"].ToString().Trim());
                if (sDataType.ToUpper() == "NUMERIC")
                {
                    nudValue.Visible = true; txtValue.Visible = false;
                    // The maximum is a string of nines capped at 8 digits: LENGTH 5 gives "99999",
                    // so Maximum is 99999, and LENGTH 12 gives 99999999. LENGTH 0 leaves the
                    // string empty, and the check below keeps the designer maximum.
                    if (iLen > 8)
                        sMaxVal = sMaxVal.PadRight(8, '9');
                    else
                        sMaxVal = sMaxVal.PadRight(iLen, '9');
                    if (sMaxVal.ToString() != string.Empty) nudValue.Maximum = Convert.ToDecimal(sMaxVal.ToString());
                }
                else if (sDataType.ToUpper() == "ALPHABET")
                {
                    nudValue.Visible = false; txtValue.Visible = true;
                    txtValue.MaxLength = iLen;
                }

                if (iTask == 1)
                {
                    if (sValue.Trim() != string.Empty)
                    {
                        DataRow oDr = null;

                        // The key is set only here, in edit mode with a non-blank sValue, and
                        // EditLOV's Find depends on it.
                        oDSIndLOV.Tables[0].PrimaryKey = new DataColumn[] { oDSIndLOV.Tables[0].Columns["VALUE"] };
                        if (sDataType.ToUpper() == "NUMERIC")
                            oDr = oDSIndLOV.Tables[0].Rows.Find(Convert.ToInt32(sValue));
                        else if (sDataType.ToUpper() == "ALPHABET")
                            oDr = oDSIndLOV.Tables[0].Rows.Find(sValue);

                        txtDesc.Text = oDr["DESCRIPTION"].ToString();
                        if (sDataType.ToUpper() == "ALPHABET")
                        {
                            txtValue.Text = oDr["VALUE"].ToString();
                            txtValue.Enabled = false;
                        }
                        else if (sDataType.ToUpper() == "NUMERIC")
                        {
                            // Setting Value outside the control's Minimum to Maximum range throws,
                            // and the catch below reports that.
                            nudValue.Value = Convert.ToInt32(oDr["VALUE"].ToString());
                            nudValue.Enabled = false;
                        }
                    }
                }

                #region Localization for WorkFlow
                Shared.CWEIManager oCWEI = null;
                object oForm = null;
                string sResults = string.Empty;

                oCWEI = new Shared.CWEIManager(ref oTools);
                oForm = this;
                // Initialise gets the form through a ref object plus the module and form names; a
                // result other than 1 is ignored, and the form keeps the texts from its resources.
                if (oCWEI.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, Name, ref oForm, ref sResults) != 1)
                {
                }
                #endregion Localization for WorkFlow
            }
            catch (Exception eX)
            {
                // Any failure while loading shows a message and still leaves the form displayed.
                MessageBox.Show(eX.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #region IDispose
        /// <summary>
        /// Disposes the designer container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion IDispose
        #endregion Functions
    }
}
