/*
 * Collects one manually entered value; the first row of a template table sets which input control
 * is used and its limits. Load reads DATA_TYPE and LENGTH from that row, shows a numeric spinner
 * for NUMERIC or a text box for ALPHABET, and caps the input by LENGTH. OK copies the entry into
 * the public sValue and hides the form, while Cancel only hides it, so the caller reads sValue
 * afterward. Errors during Load are logged through oTools and shown in a message box.
 */
namespace NumberGenerator
{
    using Shared;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;

    public partial class frmMaualEntry : Form
    {
        private Tools oTools;
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox gbxDetails;
        private Label label1;
        private TableLayoutPanel tableLayoutPanel2;
        private Button btnCancel;
        private Button btnOK;
        private DataSet oDSTemplate = new DataSet();
        public string sValue = "";
        private NumericUpDown nudValue;
        private TextBox txtValue;
        /// <summary>
        /// Set by Load from DATA_TYPE; btnOK_Click compares its upper-cased form to choose which
        /// control to read.
        /// </summary>
        private string sDataType = "";

        /// <summary>
        /// Leaves oTools unset and the template without tables, although Load relies on both.
        /// </summary>
        public frmMaualEntry()
        {
            this.InitializeComponent();
        }

        public frmMaualEntry(ref DataSet roDsTemplates, ref Tools roTools)
        {
            this.oTools = roTools;
            // DataSet.Copy takes both structure and rows, so later changes to the caller's set do
            // not reach this form.
            this.oDSTemplate = roDsTemplates.Copy();
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // For a data type other than NUMERIC or ALPHABET, sValue keeps its previous value, and
            // blank ALPHABET text also leaves it unchanged.
            if (this.sDataType.ToUpper() == "NUMERIC")
            {
                if (this.nudValue.Value.ToString().Trim() != string.Empty)
                    this.sValue = this.nudValue.Value.ToString();
            }
            else if (this.sDataType.ToUpper() == "ALPHABET")
            {
                if ((this.txtValue.Text.Trim() != string.Empty))
                {
                    this.sValue = this.txtValue.Text.Trim();
                }
            }
            base.Hide();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Hide();
        }

        private void frmMaualEntry_Load(object sender, EventArgs e)
        {
            int _oBulkString = 0;
            string _sFinalString = "";
            try
            {
                if ((this.oDSTemplate == null) || (this.oDSTemplate.Tables[0].Rows.Count == 0))
                {
                    throw new Exception("Invalid template Dataset.");
                }
                if (!this.oDSTemplate.Tables[0].Columns.Contains("DATA_TYPE"))
                {
                    throw new Exception("Dataset does not contain the field 'DATA_TYPE'.");
                }
                if (!this.oDSTemplate.Tables[0].Columns.Contains("LENGTH"))
                {
                    throw new Exception("Dataset does not contain the field 'BLK_LENGTH'.");
                }
                this.sDataType = this.oDSTemplate.Tables[0].Rows[0]["DATA_TYPE"].ToString().Trim();
                // Convert.ToInt32 throws on non-numeric LENGTH text, and that exception is handled
                // by the catch below.
                _oBulkString = Convert.ToInt32(this.oDSTemplate.Tables[0].Rows[0]["LENGTH"].ToString().Trim());
                if (this.sDataType.ToUpper() == "NUMERIC")
                {
                    this.nudValue.Visible = true;
                    this.txtValue.Visible = false;
                    // The maximum is LENGTH nines, capped at eight digits: LENGTH 5 gives 99999
                    // and LENGTH 12 gives 99999999. LENGTH 0 leaves an empty string, so the
                    // default maximum stays, and a negative LENGTH makes PadRight throw.
                    if (_oBulkString > 8) _sFinalString = _sFinalString.PadRight(8, '9');
                    else _sFinalString = _sFinalString.PadRight(_oBulkString, '9');
                    if (_sFinalString.ToString() != string.Empty)
                        this.nudValue.Maximum = Convert.ToDecimal(_sFinalString.ToString());
                }
                else if (this.sDataType.ToUpper() == "ALPHABET")
                {
                    this.nudValue.Visible = false;
                    this.txtValue.Visible = true;
                    // MaxLength limits typing to LENGTH characters.
                    this.txtValue.MaxLength = _oBulkString;
                }


                CWEIManager _oWeiManager = null;
                object _oParent = null;
                _oWeiManager = new CWEIManager(ref this.oTools);
                _oParent = this;
                string _sError = string.Empty;
                // A result other than 1 leads to no further action.
                if (!(_oWeiManager.Initialise(Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref _oParent, ref _sError) == 1))
                {
                }
            }
            catch (Exception _oException)
            {
                // A failure while logging is swallowed so that the message box is still shown.
                try
                {
                    this.oTools.ErrorLog(_oException.ToString(), _oException.Message, "", this.Name, "NumberGenerator");
                }
                catch
                {
                }
                MessageBox.Show(_oException.ToString(), this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
