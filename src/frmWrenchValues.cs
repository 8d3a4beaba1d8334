/*
 * Lets the user pick one allowed value for a number-template block and hands it back through the
 * public sValue field. The constructors copy the template DataSet, whose first row describes the
 * block, and optionally a DataSet of dependent block values. Load checks the template columns and
 * calls FillValues. FillValues asks Nucleus_GateWay.cNumberGenerator for an input schema, fills it
 * with the template and block IDs plus any dependent values, fetches the allowed values and binds
 * them to the grid. Select and double-click store the chosen value, cut to the template LENGTH,
 * and hide the form so the caller can still read sValue.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using DevExpress.Utils;


namespace NumberGenerator
{
    public partial class frmWrenchValues : Form
    {
        private Shared.Tools oTools;

        private System.Data.DataSet oDsTemplate = new DataSet();
        private System.Data.DataSet oDsDepBlocks = new DataSet();
        /// <summary>
        /// Result the caller reads after the form hides; it stays "" until a row is selected, and
        /// the Close button leaves it unchanged.
        /// </summary>
        public string sValue = "";

        #region Constructors
        public frmWrenchValues()
        {
            InitializeComponent();
        }
        public frmWrenchValues(ref System.Data.DataSet roDsTemplate, ref System.Data.DataSet roDsDepBlocks, ref Shared.Tools roTools)
        {
            // DataSet.Copy duplicates schema and rows, so nothing done here touches the caller's
            // DataSets even though they are passed by ref.
            oDsTemplate = roDsTemplate.Copy();
            oDsDepBlocks = roDsDepBlocks.Copy();
            oTools = roTools;
            InitializeComponent();
        }

        /// <summary>
        /// Leaves oDsDepBlocks as an empty DataSet with no tables. With this constructor, a
        /// template row whose IS_INDEPENDENT is not 1 fails at oDsDepBlocks.Tables[0] inside
        /// FillValues, which logs and shows that error.
        /// </summary>
        public frmWrenchValues(ref System.Data.DataSet roDsTemplate, ref Shared.Tools roTools)
        {
            oDsTemplate = roDsTemplate.Copy();
            oTools = roTools;
            InitializeComponent();
        }
        #endregion

        #region Private Methods

        private void frmWrenchValues_Load(object sender, EventArgs e)
        {
            try
            {
                // A DataSet with no tables throws IndexOutOfRangeException here rather than the
                // message below; both reach the catch. LENGTH, read later by btnSelect_Click, is
                // not among the columns checked.
                if (oDsTemplate == null || oDsTemplate.Tables[0].Rows.Count == 0)
                    throw new Exception("Invalid template Dataset.");
                if (!oDsTemplate.Tables[0].Columns.Contains("TEMPLATE_ID"))
                {
                    throw new Exception("Dataset does not contain the field 'TEMPLATE_ID'.");
                }
                if (!oDsTemplate.Tables[0].Columns.Contains("BLOCK_ID"))
                {
                    throw new Exception("Dataset does not contain the field 'BLOCK_ID'.");
                }
                if (!oDsTemplate.Tables[0].Columns.Contains("IS_INDEPENDENT"))
                {
                    throw new Exception("Dataset does not contain the field 'IS_INDEPENDENT'.");
                }
                if (!oDsTemplate.Tables[0].Columns.Contains("DEPENDENT_QUERY"))
                {
                    throw new Exception("Dataset does not contain the field 'DEPENDENT_QUERY'.");
                }
                if (!oDsTemplate.Tables[0].Columns.Contains("QUERY"))
                {
                    throw new Exception("Dataset does not contain the field 'QUERY'.");
                }

                // Runs before CWEIManager is set up; when the fetch fails, the grid is simply left
                // unbound and the form still loads.
                FillValues();

                Shared.CWEIManager oCWEI = null;
                object fromObject = null;
                oCWEI = new Shared.CWEIManager(ref oTools);
                fromObject = this;
                string sErrMsg = string.Empty;

                int iRetVal = oCWEI.Initialise(
                    System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref fromObject, ref sErrMsg);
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
                // Unlike the other handlers, this shows the full exception text including the
                // stack trace, not just the message.
                MessageBox.Show(Ex.ToString(), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        private void btnSelect_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only the first selected row handle is used; when nothing is selected the array
                // is empty, sValue keeps its old value and the form still hides.
                int[] arrrows = gvWrenchValue.GetSelectedRows();
                int iValue = 0;
                if (arrrows.Length >= 1)
                {
                    if (arrrows[0] == DevExpress.XtraGrid.GridControl.InvalidRowHandle)
                    {
                        throw new Exception("Please select value.");
                    }
                    sValue = gvWrenchValue.GetRowCellValue(arrrows[0], "VALUE").ToString();
                    // LENGTH caps the value: with LENGTH 4, "ABCDEF" becomes "ABCD". A LENGTH that
                    // does not parse leaves iValue at 0, so sValue becomes "". A missing LENGTH
                    // column throws here after sValue was already set untruncated, and the form
                    // stays open.
                    int.TryParse(oDsTemplate.Tables[0].Rows[0]["LENGTH"].ToString(), out iValue);
                    if (iValue < sValue.Length)
                    {
                        sValue = sValue.Substring(0, iValue);
                    }
                }
                // Hide rather than Close keeps the form and sValue alive for the caller, and the
                // same instance can be shown again.
                this.Hide();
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
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Hide();
        }
        /// <summary>
        /// Fills the grid with the values the selected template block allows,
        /// passing the values of the dependent blocks when the block is not independent
        /// </summary>
        private void FillValues()
        {
            int iRetVal = 1;
            string sErrDescription = "";
            string[] strDependent = new string[1];
            DataSet oDsRetVal = new DataSet();
            NumberGen oNumberGen = new NumberGen(ref oTools);
            Nucleus_GateWay.cNumberGenerator oCNumberGen = null;
            DataSet oDsSchemaInput = null;
            DataSet oDsSchemaOutput = null;
            DataRow drSchema = null;
            try
            {
                    // The trimmed IS_INDEPENDENT text must parse as an integer, or the
                    // FormatException is caught below. A value of 1 sends only the template and
                    // block IDs; any other number also sends the dependent block values.
                    if (Convert.ToInt32(oDsTemplate.Tables[0].Rows[0]["IS_INDEPENDENT"].ToString().Trim()) == 1)
                    {
                        oCNumberGen = new Nucleus_GateWay.cNumberGenerator(ref oTools);

                        // Gets the input DataSet that the rows below are written into; it must
                        // hold an INPUT_MAIN table, and INPUT_BLOCK_DETAILS for dependent blocks.
                        if (oCNumberGen.GetSchemaWrenchValues(ref oDsSchemaInput
                            , ref sErrDescription) != Shared.NucleusEnumerators.ReturnCode_Nucleus.Success)
                        {
                            throw new Exception(sErrDescription);
                        }

                        drSchema = oDsSchemaInput.Tables["INPUT_MAIN"].NewRow();
                        // The same PROCESS_ID 1 is written to this row and to every
                        // INPUT_BLOCK_DETAILS row.
                        drSchema["PROCESS_ID"] = 1;
                        drSchema["TEMPLATE_ID"] = oDsTemplate.Tables[0].Rows[0]["TEMPLATE_ID"].ToString();
                        drSchema["BLOCK_ID"] = oDsTemplate.Tables[0].Rows[0]["BLOCK_ID"].ToString();
                        oDsSchemaInput.Tables["INPUT_MAIN"].Rows.Add(drSchema);
                        oDsSchemaInput.AcceptChanges();
                    }
                    else
                    {
                        strDependent[0] = oDsTemplate.Tables[0].Rows[0]["DEPENDENT_QUERY"].ToString().Trim();
                        DataSet oDs = new DataSet();

                        oDs.Tables.Add();
                        oDs.Tables[0].Columns.Add("BLK_CODE");
                        oDs.Tables[0].Columns.Add("VALUE");
                        oDs.AcceptChanges();

                        oCNumberGen = new Nucleus_GateWay.cNumberGenerator(ref oTools);

                        if (oCNumberGen.GetSchemaWrenchValues(ref oDsSchemaInput
                            , ref sErrDescription) != Shared.NucleusEnumerators.ReturnCode_Nucleus.Success)
                        {
                            throw new Exception(sErrDescription);
                        }

                        drSchema = oDsSchemaInput.Tables["INPUT_MAIN"].NewRow();
                        drSchema["PROCESS_ID"] = 1;
                        drSchema["TEMPLATE_ID"] = oDsTemplate.Tables[0].Rows[0]["TEMPLATE_ID"].ToString();
                        drSchema["BLOCK_ID"] = oDsTemplate.Tables[0].Rows[0]["BLOCK_ID"].ToString();
                        oDsSchemaInput.Tables["INPUT_MAIN"].Rows.Add(drSchema);
                        oDsSchemaInput.AcceptChanges();

                        // Adds one INPUT_BLOCK_DETAILS row per dependent block, pairing its
                        // BLOCK_ID with BLK_NEW_VALUE; an empty table sends none, and a DataSet
                        // without tables throws.
                        foreach (DataRow drDB in oDsDepBlocks.Tables[0].Rows)
                        {
                            drSchema = oDsSchemaInput.Tables["INPUT_BLOCK_DETAILS"].NewRow();
                            drSchema["PROCESS_ID"] = 1;
                            drSchema["BLOCK_ID"] = drDB["BLOCK_ID"];
                            drSchema["BLOCK_VALUE"] = drDB["BLK_NEW_VALUE"];
                            oDsSchemaInput.Tables["INPUT_BLOCK_DETAILS"].Rows.Add(drSchema);
                            oDsSchemaInput.AcceptChanges();
                        }
                    }
                    // Sends the filled schema and receives the values in oDsSchemaOutput; a
                    // non-Success code aborts with the gateway's description.
                    if (oCNumberGen.GetWrenchValues(ref oDsSchemaInput, ref oDsSchemaOutput, ref sErrDescription)
                        != Shared.NucleusEnumerators.ReturnCode_Nucleus.Success)
                    {
                        iRetVal = -1;
                        throw new Exception(sErrDescription);
                    }

                    iRetVal = 1;
                 
                oDsRetVal = oDsSchemaOutput.Copy();

                // When no table or no rows come back, the grid is left unbound and no message is
                // shown.
                if (oDsRetVal != null && oDsRetVal.Tables.Count > 0
                    && oDsRetVal.Tables[0].Rows.Count > 0)
                {
                    // Renaming the first column to VALUE, whatever name the gateway used, matches
                    // gcValue.FieldName and the "VALUE" cell that btnSelect_Click reads.
                    oDsRetVal.Tables[0].Columns[0].ColumnName = "VALUE";

                    // A second result column becomes Description, with a matching grid column
                    // added for it; any further columns are left as they are.
                    if (oDsRetVal.Tables[0].Columns.Count > 1)
                    {
                        AddNewColumn("Description");
                        oDsRetVal.Tables[0].Columns[1].ColumnName = "Description";
                    }

                    oDsRetVal.Tables[0].AcceptChanges();

                    gdWrenchValue.DataSource = oDsRetVal.Tables[0].DefaultView;

                    if (gvWrenchValue.RowCount > 0)
                    {
                        // With the designer's ascending sort on VALUE, handle 0 is the first value
                        // in sorted order.
                        gvWrenchValue.FocusedRowHandle = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors here are logged and shown, and Load carries on afterwards.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "NumberGenerator");
                }
                catch
                {
                }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Adds a left-aligned grid column bound to sFieldName, placed second and 215 wide; its
        /// Name is fixed to "tlcDescription" whatever the field. Errors are only logged, with no
        /// message box.
        /// </summary>
        private void AddNewColumn(string sFieldName)
        {
            try
            {

                #region Grid Column

                DevExpress.XtraGrid.Columns.GridColumn gcl = new DevExpress.XtraGrid.Columns.GridColumn();
                gcl.AppearanceCell.Options.UseTextOptions = true;
                gcl.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                gcl.Caption = sFieldName;
                gcl.FieldName = sFieldName;
                gcl.Name = "tlcDescription";
                gcl.OptionsColumn.AllowMove = false;
                gcl.OptionsColumn.ShowInCustomizationForm = false;
                gcl.VisibleIndex = 1;
                gcl.Width = 215;

                gvWrenchValue.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {gcl});

                #endregion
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
            }

        }

        #endregion

        private void xtlClassType_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                btnSelect_Click(sender, e);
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

        /// <summary>
        /// Double-clicking the grid runs the same selection as the Select button.
        /// </summary>
        private void gdWrenchValue_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnSelect_Click(sender, e);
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
