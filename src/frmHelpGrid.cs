/*
 * Shows a DataSet for reading only. The constructors store the caption, the DataSet and an
 * optional key field. Load calls FillTables, which rebuilds the tabs with one DevExpress grid per
 * table, a column for each DataColumn except the key field, and each column sized to its content.
 * A failure is shown as a warning titled with the form's text.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace NumberGenerator
{
    /// <summary>
    /// Shows a caption and every table of a DataSet in a read-only grid, one tab per table, titled
    /// with the table name. OK and Cancel close the form with DialogResult OK and Cancel. The key
    /// field, when given, is not shown.
    /// </summary>
    public partial class frmHelpGrid : Form
    {
        DataSet oDsHelp = null;
        string sKeyField = string.Empty;

        /// <summary>
        /// With no key field, every column is shown.
        /// </summary>
        public frmHelpGrid(string sCaption, DataSet roDsHelp)
            : this(sCaption, roDsHelp, string.Empty)
        {
        }

        public frmHelpGrid(string sCaption, DataSet roDsHelp, string rsKeyField)
        {
            InitializeComponent();
            lblCaption.Text = sCaption;
            oDsHelp = roDsHelp;
            sKeyField = rsKeyField;
        }

        private void frmHelpGrid_Load(object sender, EventArgs e)
        {
            string sErr = string.Empty;
            // If the fill fails, the tabs built before the failure stay on the form.
            if (FillTables(ref sErr) == -1)
                MessageBox.Show(sErr, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Adds a tab with a read-only grid for each table of oDsHelp.
        /// </summary>
        private int FillTables(ref string sErr)
        {
            int iRet = -1;
            try
            {
                // The tabs are cleared first. A null DataSet leaves no tabs and still counts as
                // success.
                tabTables.TabPages.Clear();
                if (oDsHelp != null)
                {
                    foreach (DataTable oDt in oDsHelp.Tables)
                    {
                        TabPage oPage = new TabPage(oDt.TableName);
                        // Pages, grids and views are named by the count of pages already added:
                        // tp0, tp1, and so on.
                        oPage.Name = "tp" + tabTables.TabPages.Count.ToString();

                        DevExpress.XtraGrid.GridControl grdHelp = new DevExpress.XtraGrid.GridControl();
                        DevExpress.XtraGrid.Views.Grid.GridView gvHelp = new DevExpress.XtraGrid.Views.Grid.GridView();
                        ((System.ComponentModel.ISupportInitialize)(grdHelp)).BeginInit();
                        ((System.ComponentModel.ISupportInitialize)(gvHelp)).BeginInit();
                        grdHelp.Dock = DockStyle.Fill;
                        grdHelp.Name = "grdHelp" + tabTables.TabPages.Count.ToString();
                        grdHelp.MainView = gvHelp;
                        grdHelp.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvHelp });
                        gvHelp.GridControl = grdHelp;
                        gvHelp.Name = "gvHelp" + tabTables.TabPages.Count.ToString();
                        gvHelp.OptionsBehavior.Editable = false;
                        gvHelp.OptionsView.ShowGroupPanel = false;
                        gvHelp.OptionsCustomization.AllowFilter = false;

                        // Counts only the shown columns, so VisibleIndex has no gaps. For example,
                        // with columns ID, CODE and DESC and key field "id", CODE is at 0 and DESC
                        // at 1, because the comparison ignores case.
                        int iIndex = 0;
                        foreach (DataColumn oCol in oDt.Columns)
                        {
                            if (sKeyField != null && sKeyField != string.Empty && string.Compare(oCol.ColumnName, sKeyField, true) == 0)
                                continue;
                            DevExpress.XtraGrid.Columns.GridColumn gcl = new DevExpress.XtraGrid.Columns.GridColumn();
                            gcl.Caption = oCol.ColumnName;
                            gcl.FieldName = oCol.ColumnName;
                            gcl.Name = "gcl" + iIndex.ToString();
                            gcl.OptionsColumn.AllowEdit = false;
                            gcl.OptionsColumn.ReadOnly = true;
                            gcl.Visible = true;
                            gcl.VisibleIndex = iIndex;
                            // wide enough for the caption and the longest value to read whole
                            int iWidth = TextRenderer.MeasureText(oCol.ColumnName, this.Font).Width;
                            foreach (DataRow oRow in oDt.Rows)
                                iWidth = Math.Max(iWidth, TextRenderer.MeasureText(oRow[oCol].ToString(), this.Font).Width);
                            // Adds 16 pixels of margin. For example, a 40-pixel caption with a
                            // 120-pixel longest value gives a width of 136.
                            gcl.Width = iWidth + 16;
                            gvHelp.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gcl });
                            iIndex++;
                        }
                        ((System.ComponentModel.ISupportInitialize)(grdHelp)).EndInit();
                        ((System.ComponentModel.ISupportInitialize)(gvHelp)).EndInit();

                        oPage.Controls.Add(grdHelp);
                        tabTables.TabPages.Add(oPage);
                        // The grid reads the table's DefaultView, bound after the page has been
                        // added to the tab control.
                        grdHelp.DataSource = oDt.DefaultView;
                    }
                }
                iRet = 1;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
            }
            return iRet;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
