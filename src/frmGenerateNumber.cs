/*
 * Runs a dialog in which the user picks a number template, fills a value for each of its blocks in
 * a grid, and watches the assembled number in a preview box. On OK it either generates a new
 * number (one, or a batch for several documents) or takes back numbers that were deleted earlier.
 * Load fills the template combos, then loads block links before blocks, because setting up the
 * editor for a focused block reads those links. Every block edit lands in the BLK_NEW_VALUE column
 * of oDsSelectedBlks, the table that each preview and generation request is built from. On success
 * the form hides itself and leaves its results in public fields for the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Nucleus_GateWay;
using Shared;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Data.Filtering;
using ReturnCode_Nucleus = Shared.NucleusEnumerators.ReturnCode_Nucleus;
using Nucleus_Objects = Shared.NucleusEnumerators.Nucleus_Objects;

namespace NumberGenerator
{
    /// <summary>
    /// This form is pop up for Generating numbers 
    /// </summary>
    public partial class frmGenerateNumber : System.Windows.Forms.Form
    {
        #region Private Declarations

        /// <summary>
        /// Result for the caller: the new number on the single path, or the last deleted number
        /// taken back. The constructors copy the ref argument into this field and never write
        /// anything back through it, so the caller has to read this field once the dialog ends. The
        /// multi-document constructor never sets it, so there it stays null.
        /// </summary>
        public string sGeneratedNo;
        /// <summary>
        /// Second output for the caller. Tables[0] gets UPDATE statements (ID, SLNO, QUERY) that
        /// clear IS_DELETED for reused numbers. On the multi-document paths, Tables[1] gets one row
        /// per number (ID, PROJECT_ID, TEMPLATE_ID, GENERATED_NO, ASSIGNED) and Tables[2] repeats
        /// the Tables[0] layout. A caller may pass in a filled set; its tables must then match the
        /// layout built in SelectGeneratedNumber.
        /// </summary>
        public DataSet oDsUpdateFlag = new DataSet();
        /// <summary>
        /// Template id of the number that was accepted: iObjectId for a new number, iObjectId_Del
        /// for a deleted one taken back.
        /// </summary>
        public int iSel_TemplateId = 0;
        public DataSet oDsNumGenerate = new DataSet();
        /// <summary>
        /// Set on accept to the same DataSet object as oDsSelectedBlks, a reference and not a copy.
        /// The caller therefore sees every block's final BLK_NEW_VALUE together with the
        /// MAPPING_FIELD and REVERSE_MAPPING_FIELD columns that FillBlocks loaded.
        /// </summary>
        public DataSet oDsRevMapping = new DataSet();
        /// <summary>
        /// Set by the caller before the deleted-number grid is filled. When true,
        /// FillDeletedNumbers adds the ID and ICHK columns and shows the check boxes, Up and Down
        /// can reorder rows, and SelectGeneratedNumber takes numbers from the checked rows instead
        /// of from the single selected row.
        /// </summary>
        public bool bNewForAll = false;
        /// <summary>
        /// Copy of the rows in the deleted-number grid's bound view, taken in the multi-document
        /// branch of SelectGeneratedNumber. oDrDeletedNos holds the rows of this copy that have
        /// ICHK = 1.
        /// </summary>
        public System.Data.DataTable oDtSelectedDeletedNos = new DataTable();
        DataRow[] oDrDeletedNos;
        /// <summary>
        /// Holds either a template id or a module id, depending on sObjectType.
        /// cboTemplate_SelectedIndexChanged overwrites it with the selected template id. Every
        /// generation request sends it as TEMPLATE_ID, so by the time OK is pressed it must hold a
        /// template id.
        /// </summary>
        int iObjectId = 0;
        /// <summary>
        /// Passed through to GenerateNumber and GetNextAutoNumber when it is greater than zero;
        /// otherwise those calls get 0. Only the constructor that takes iNCounter sets it.
        /// </summary>
        int iNumCounter = 0;
        /// <summary>
        /// Raised by one each time the single path generates a number; exposed to callers through
        /// iIncrNum.
        /// </summary>
        int iIncrementCounter = 0;
        /// <summary>
        /// Template selected in the deleted-number combo. The UPDATE statements and the TEMPLATE_ID
        /// column of rows built for reused numbers use this id, not iObjectId, so the two tabs can
        /// point at different templates.
        /// </summary>
        int iObjectId_Del = 0;
        /// <summary>
        /// Chooses the queries in FillTemplates and the setup branch in Load. The values acted on
        /// are TEMPLATE, CAN_CHANGE_TEMPLATE and MODULE; any other value makes FillTemplates return
        /// -1 with no message.
        /// </summary>
        string sObjectType = string.Empty;
        /// <summary>
        /// Blocks of the current template, one row per block and keyed on BLOCK_ID, plus the added
        /// BLK_NEW_VALUE column that the grid edits. ShowPreview, LoadValues, the block button
        /// handler, the date editor handlers and SelectGeneratedNumber all read or write this one
        /// table.
        /// </summary>
        DataSet oDsSelectedBlks = new DataSet();
        DataSet oDsTemplates = new DataSet();
        DataSet oDsDel_Templates = new DataSet();
        /// <summary>
        /// Block links of the current template, filled by FillDependentBlocks. Each row pairs a
        /// BLOCK_ID with a DEPENDENT_BLOCK_ID whose value must be filled in before the BLOCK_ID
        /// block can be looked up or generated.
        /// </summary>
        DataSet oDsDependentBlks = new DataSet();
        /// <summary>
        /// Field values supplied by the caller. FillBlocks searches Tables[0] with Rows.Find on the
        /// upper-cased MAPPING_FIELD text, so that table needs a primary key on the matching
        /// column. Without one, Rows.Find throws and FillBlocks shows the error.
        /// </summary>
        DataSet oDsMapFields = new DataSet();
        /// <summary>
        /// Upper bound of the loop that fills reused numbers in the multi-document branch, and the
        /// count passed to GenerateNumberBulk. Load also checks it: a value above one requires an
        /// AUTOGENERATE block in the template.
        /// </summary>
        int iCount = 1;                 // Default number of documents to be generated at a time
        /// <summary>
        /// Only a value above zero switches FillTemplates to the project query, so the default -2
        /// keeps MODULE callers on the module query. It is also written into PROJECT_ID of every
        /// Tables[1] row of oDsUpdateFlag.
        /// </summary>
        int iProjectId = -2;
        /// <summary>
        /// Set only by the constructor that takes a document count. It sends SelectGeneratedNumber
        /// down the bulk path and makes the deleted-number branch fill Tables[1] and Tables[2] of
        /// oDsUpdateFlag.
        /// </summary>
        bool bMulDoc = false;           //Is Multiple doc flag
        bool bFirstOccuranceDocForTask = true;
        bool bFirstOccuranceExsitingDocNo = true;
        /// <summary>
        /// Gateway for every query, error log, message title and service object on this form. The
        /// parameterless constructor leaves it null.
        /// </summary>
        Shared.Tools oTools;
        bool bIs_Used;
        /// <summary>
        /// Rows with ORDER_ID and TRANS_TYPE_CODE that the caller may supply through
        /// NextNumberInfo. Each row becomes an INPUT_DEPENDENT_DETAILS row in every generation and
        /// auto-number request; a null or empty set adds none.
        /// </summary>
        DataSet oDsNextNumberInfo = new DataSet();

        /// <summary>
        /// Deleted numbers of the template chosen in cboDel_Template. Its DefaultView is the grid's
        /// source, and search, refresh, check boxes and row moves all work on Tables[0].
        /// </summary>
        DataSet oDsDeletedNumbers = new DataSet();

        /// <summary>
        /// Load opens the deleted-number tab when this is DeletedNumbers, so set it before the form
        /// is shown. cboTemplate_SelectedIndexChanged also sets it when the user chooses to go to
        /// deleted numbers.
        /// </summary>
        public NumberGen.ActiveTab eActiveTab = NumberGen.ActiveTab.NewNumbers;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the next number information.
        /// </summary>
        public DataSet NextNumberInfo
        {
            // No copy is made; the form reads the caller's DataSet each time it builds a request,
            // so later changes by the caller are seen.
            get
            {
                return oDsNextNumberInfo;
            }
            set
            {
                oDsNextNumberInfo = value;
            }
        }

        /// <summary>
        /// Gets or sets the increment counter.
        /// </summary>
        public int iIncrNum
        {
            // Counts the numbers produced on the single generation path since the form was
            // created. The form never resets it, so a caller that reuses the form may set it
            // first.
            get
            {
                return iIncrementCounter;
            }
            set
            {
                iIncrementCounter = value;
            }
        }

        #endregion

        #region CosntructorOverLoads

        /// <summary>
        /// CosntructorOverLoads
        /// </summary>

        public frmGenerateNumber()
        {
            // This overload sets no tools object, object id or object type. At Load, FillTemplates
            // therefore builds no query and returns -1 with an empty message, which Load's catch
            // then does not show.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="frmGenerateNumber"/> class.
        /// </summary>
        /// <param name="rsGeneratedNo">The rs generated no.</param>
        /// <param name="roTools">The ro tools.</param>
        public frmGenerateNumber(ref string rsGeneratedNo, ref Shared.Tools roTools)
        {
            InitializeComponent();
            // Copies the current text; nothing later writes back through the ref parameter.
            sGeneratedNo = rsGeneratedNo;
            oTools = roTools;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="frmGenerateNumber"/> class.
        /// </summary>
        /// <param name="rsGeneratedNo">The rs generated no.</param>
        /// <param name="roTools">The ro tools.</param>
        /// <param name="iObject_id">The i object_id.</param>
        /// <param name="sObject_Type">Type of the s object_.</param>
        /// <param name="oDsMapFields">The o ds map fields.</param>
        public frmGenerateNumber(ref string rsGeneratedNo, ref Shared.Tools roTools, int iObject_id, string sObject_Type, DataSet oDsMapFields)
        {
            InitializeComponent();
            sGeneratedNo = rsGeneratedNo;
            oTools = roTools;
            // The id's meaning follows sObject_Type: a template id for TEMPLATE and
            // CAN_CHANGE_TEMPLATE, a module id for MODULE.
            iObjectId = iObject_id;
            sObjectType = sObject_Type;
            this.oDsMapFields = oDsMapFields;
            bIs_Used = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="frmGenerateNumber"/> class.
        /// </summary>
        /// <param name="rsGeneratedNo">The rs generated no.</param>
        /// <param name="roTools">The ro tools.</param>
        /// <param name="iObject_id">The i object_id.</param>
        /// <param name="sObject_Type">Type of the s object_.</param>
        /// <param name="oDsMapFields">The o ds map fields.</param>
        /// <param name="bIsUsed">Flag which shows the IsUsed status</param>
        public frmGenerateNumber(ref string rsGeneratedNo, ref Shared.Tools roTools, int iObject_id, string sObject_Type, DataSet oDsMapFields, bool bIsUsed)
        {
            InitializeComponent();
            sGeneratedNo = rsGeneratedNo;
            oTools = roTools;
            iObjectId = iObject_id;
            sObjectType = sObject_Type;
            this.oDsMapFields = oDsMapFields;
            bIs_Used = true; ;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="frmGenerateNumber"/> class.
        /// </summary>
        /// <param name="rsGeneratedNo">The rs generated no.</param>
        /// <param name="roTools">The ro tools.</param>
        /// <param name="iObject_id">The i object_id.</param>
        /// <param name="sObject_Type">Type of the s object_.</param>
        /// <param name="oDsMapFields">The o ds map fields.</param>
        /// <param name="bIsUsed">Flag which shows the IsUsed status</param>
        public frmGenerateNumber(ref string rsGeneratedNo, ref Shared.Tools roTools, int iObject_id, string sObject_Type, DataSet oDsMapFields, bool bIsUsed, ref int iNCounter)
        {
            InitializeComponent();
            sGeneratedNo = rsGeneratedNo;
            oTools = roTools;
            iObjectId = iObject_id;
            // A value above zero is forwarded to every GenerateNumber and GetNextAutoNumber call.
            // The ref argument is only read.
            iNumCounter = iNCounter;
            sObjectType = sObject_Type;
            this.oDsMapFields = oDsMapFields;
            bIs_Used = true; ;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="frmGenerateNumber"/> class.
        /// This is an overloaded contructor
        /// </summary>
        /// <param name="roTools">The ro tools.</param>
        /// <param name="iObject_id">The i object_id.</param>
        /// <param name="sObject_Type">Type of the s object_.</param>
        /// <param name="oDsMapFields">The o ds map fields.</param>
        /// <param name="bIsUsed">Flag which shows the IsUsed status</param>
        /// <param name="iCnt">No of Documenst to generate</param>
        /// <param name="iPrjId">Current Working Project Id</param>
        public frmGenerateNumber(ref  Shared.Tools roTools, int iObject_id, string sObject_Type, DataSet oDsMapFields, bool bIsUsed, int iCnt, int iPrjId)
        {
            InitializeComponent();
            oTools = roTools;
            iObjectId = iObject_id;
            sObjectType = sObject_Type;
            this.oDsMapFields = oDsMapFields;
            bIs_Used = true; ;
            // Multi-document setup: iCnt is the number of documents, an iPrjId above zero switches
            // a MODULE caller to the project's template list, and bMulDoc routes OK through the
            // bulk path. sGeneratedNo is not set and stays null.
            iCount = iCnt;
            iProjectId = iPrjId;
            bMulDoc = true;
        }

        #endregion

        #region FillTemplates
        /// <summary>
        /// This function fills templates in the combobox depending on the sObject_Type
        /// </summary>
        /// <param name="rsErr"></param>
        /// <returns>returns 1 if Success otherwise -1</returns>
        private int FillTemplates(ref string rsErr)
        {
            // Returns 1 only after the template query produced at least one row and the combo was
            // bound. Every other outcome returns -1, and rsErr is set when an exception occurred.
            int iRetVal = -1;
            int iMessageId = -1;
            string[] sarrQuery = new string[1];
            string sMessageOut = string.Empty;
            string sSql = string.Empty;
            DataSet oDsTemp = new DataSet();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                //We have to fill templates in the combobox i.e all templates belonging to the corresponding modules
                if ((sObjectType == "TEMPLATE") || (sObjectType == "CAN_CHANGE_TEMPLATE"))
                {
                    // For the two template types iObjectId is a template id, so this yields that
                    // single template with its MODULE_ID, which Load reads right afterwards.
                    sSql = "*,SELECT TEMPLATE_ID, TEMPLATE_DESC, MODULE_ID FROM NGEN_TEMPLATE_MASTER WHERE TEMPLATE_ID =" + iObjectId.ToString() +
                        " ORDER BY TEMPLATE_DESC";
                }
                else if ((sObjectType == "MODULE") && (iProjectId > 0)) //We have to do this only if Project is clicked
                {
                    // A positive iProjectId lists the templates linked to that project. The left
                    // outer join keeps a linked template id even when it has no master row; in
                    // that case TEMPLATE_DESC comes back null and the combo entry shows blank.
                    sSql = "*,SELECT  ORDER_DOC_NUM_TEMPLATE.DOC_NUM_TEMPLATE_ID AS TEMPLATE_ID," +
"NGEN_TEMPLATE_MASTER.TEMPLATE_DESC AS TEMPLATE_DESC FROM ORDER_DOC_NUM_TEMPLATE " +
" LEFT OUTER JOIN NGEN_TEMPLATE_MASTER ON ORDER_DOC_NUM_TEMPLATE.DOC_NUM_TEMPLATE_ID = NGEN_TEMPLATE_MASTER.TEMPLATE_ID " +
        " WHERE ORDER_DOC_NUM_TEMPLATE.ORDER_ID = " + iProjectId.ToString() ;
                }
                else if (sObjectType == "MODULE")
                {
                    // Plain module case: every template of the module id held in iObjectId, sorted
                    // by description.
                    sSql = "*,SELECT TEMPLATE_ID, TEMPLATE_DESC FROM NGEN_TEMPLATE_MASTER WHERE MODULE_ID =" + iObjectId.ToString() +
                            " ORDER BY TEMPLATE_DESC";
                }
                // An unrecognised sObjectType leaves sSql empty, so nothing is queried and -1 is
                // returned without setting rsErr.
                if (sSql != "")
                {
                    sarrQuery[0] = sSql;
                    // GetData returns -1 on failure, with the reason in sMessageOut. Throwing it
                    // routes the message into rsErr through the catch below.
                    iMessageId = oTools.GetData(oTools.Native, sarrQuery, ref oDsTemplates, ref sMessageOut);
                    if(iMessageId==-1)
                    {
                        throw new Exception(sMessageOut);
                    }
                    if (oDsTemplates != null)
                    {
                        if (oDsTemplates.Tables.Count > 0)
                        {
                            if (oDsTemplates.Tables[0].Rows.Count > 0)
                            {
                                try
                                {
                                    // Detaching first keeps the DataSource binding and the reset
                                    // to index -1 from raising cboTemplate_SelectedIndexChanged,
                                    // which would reload blocks for whatever row the binding lands
                                    // on. The finally re-attaches the handler even if binding
                                    // throws, and the empty catch lets the method go on.
                                    cboTemplate.SelectedIndexChanged -= new EventHandler(this.cboTemplate_SelectedIndexChanged);
                                    cboTemplate.DataSource = oDsTemplates.Tables[0];
                                    cboTemplate.DisplayMember = "TEMPLATE_DESC";
                                    cboTemplate.ValueMember = "TEMPLATE_ID";
                                    // Leaves nothing selected; Load chooses the entry afterwards.
                                    cboTemplate.SelectedIndex = -1;
                                }
                                catch
                                {
                                }
                                finally
                                {
                                    cboTemplate.SelectedIndexChanged += new EventHandler(this.cboTemplate_SelectedIndexChanged);
                                }

                                #region DeletedTemplates
                                // Success is recorded before the deleted-template query. If that
                                // query fails, the method still returns 1 while its message lands
                                // in rsErr.
                                iRetVal = 1;        //Success
                                if ((sObjectType == "TEMPLATE") || (sObjectType == "CAN_CHANGE_TEMPLATE"))
                                {
                                    // Lists the template only when it has at least one number
                                    // marked IS_DELETED = 1, so the deleted-number combo stays
                                    // empty for a template with nothing to take back.
                                    sSql = "*,SELECT DISTINCT ND.TEMPLATE_ID,TEMPLATE_DESC FROM NGEN_NUMBER_DETAILS ND " +
                        "INNER JOIN NGEN_TEMPLATE_MASTER TM ON ND.TEMPLATE_ID=TM.TEMPLATE_ID WHERE " +
                        " ND.IS_DELETED=1 AND ND.TEMPLATE_ID=" + iObjectId.ToString() + " ORDER BY TEMPLATE_DESC";
                                }
                                else if (sObjectType == "MODULE")
                                {
                                    // Module case, which includes the project case: the distinct
                                    // templates of the module that own deleted numbers. Here
                                    // iObjectId is read as a module id.
                                    sSql = "*,SELECT DISTINCT ND.TEMPLATE_ID,TEMPLATE_DESC FROM NGEN_NUMBER_DETAILS ND " +
                        "INNER JOIN NGEN_TEMPLATE_MASTER TM ON ND.TEMPLATE_ID=TM.TEMPLATE_ID WHERE " +
                        "TM.MODULE_ID= " + iObjectId.ToString() + " AND ND.IS_DELETED=1 ORDER BY TEMPLATE_DESC";
                                }
                                if (sSql != "")
                                {
                                    sarrQuery[0] = sSql;
                                    iMessageId = oTools.GetData(oTools.Native, sarrQuery, ref oDsDel_Templates, ref sMessageOut);
                                    if (iMessageId == -1)
                                    {
                                        throw new Exception(sMessageOut);
                                    }
                                    if (oDsDel_Templates != null)
                                    {
                                        if (oDsDel_Templates.Tables.Count > 0)
                                        {
                                            if (oDsDel_Templates.Tables[0].Rows.Count > 0)
                                            {
                                                try
                                                {
                                                    // Same guard as for cboTemplate. Without it, binding
                                                    // would raise cboDel_Template_SelectedIndexChanged
                                                    // and fill the deleted grid for an arbitrary entry.
                                                    cboDel_Template.SelectedIndexChanged -= new EventHandler(this.cboDel_Template_SelectedIndexChanged);
                                                    cboDel_Template.DataSource = oDsDel_Templates.Tables[0];
                                                    cboDel_Template.DisplayMember = "TEMPLATE_DESC";
                                                    cboDel_Template.ValueMember = "TEMPLATE_ID";
                                                    cboDel_Template.SelectedIndex = -1;
                                                }
                                                catch
                                                {
                                                }
                                                finally
                                                {
                                                    cboDel_Template.SelectedIndexChanged += new EventHandler(this.cboDel_Template_SelectedIndexChanged);
                                                }
                                            }
                                        }
                                    }
                                }

                                #endregion
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while logging is swallowed so the original message still reaches
                // rsErr.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "NumberGenerator");
                }
                catch { }
                rsErr = ex.Message;
            }
            // Runs on both the normal and the error path, since the catch does not rethrow.
            Cursor.Current = Cursors.Default;
            return iRetVal;
        }

        #endregion

        #region FillTemplates
        /// <summary>
        /// This function fills templates in the combobox for the given module
        /// </summary>
        /// <param name="iModuleId"></param>
        /// <param name="rsErr"></param>
        /// <returns>returns 1 if Success otherwise -1</returns>
        private int FillTemplates(int iModuleId,ref string rsErr)
        {
            // Same two-step fill as the overload above, but for a module id given by the caller
            // instead of iObjectId and sObjectType. Load uses it to widen a single-template list
            // to the whole module. It overwrites oDsTemplates and oDsDel_Templates as it goes.
            int iRetVal = -1;
            int iMessageId = -1;
            string[] sarrQuery = new string[1];
            string sMessageOut = string.Empty;
            string sSql = string.Empty;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                //We have to fill templates in the combobox i.e all templates belonging to the corresponding modules
                sSql = "*,SELECT TEMPLATE_ID, TEMPLATE_DESC FROM NGEN_TEMPLATE_MASTER WHERE MODULE_ID =" + iModuleId.ToString() +
                        " ORDER BY TEMPLATE_DESC";
                if (sSql != "")
                {
                    sarrQuery[0] = sSql;
                    // The catch turns a -1 from GetData into rsErr, and the method then returns
                    // -1.
                    iMessageId = oTools.GetData(oTools.Native, sarrQuery, ref oDsTemplates, ref sMessageOut);
                    if (iMessageId == -1)
                    {
                        throw new Exception(sMessageOut);
                    }
                    if (oDsTemplates != null)
                    {
                        if (oDsTemplates.Tables.Count > 0)
                        {
                            if (oDsTemplates.Tables[0].Rows.Count > 0)
                            {
                                try
                                {
                                    // The handler is detached for the same reason as in the other
                                    // overload. Callers that set SelectedValue after this call do
                                    // so with the handler attached again, so their assignment
                                    // raises it.
                                    cboTemplate.SelectedIndexChanged -= new EventHandler(this.cboTemplate_SelectedIndexChanged);
                                    cboTemplate.DataSource = oDsTemplates.Tables[0];
                                    cboTemplate.DisplayMember = "TEMPLATE_DESC";
                                    cboTemplate.ValueMember = "TEMPLATE_ID";
                                    cboTemplate.SelectedIndex = -1;
                                }
                                catch
                                {
                                }
                                finally
                                {
                                    cboTemplate.SelectedIndexChanged += new EventHandler(this.cboTemplate_SelectedIndexChanged);
                                }

                                #region DeletedTemplates
                                // As in the other overload, a failing deleted-template query still
                                // leaves the return value at 1.
                                iRetVal = 1;        //Success
                                sSql = "*,SELECT DISTINCT ND.TEMPLATE_ID,TEMPLATE_DESC FROM NGEN_NUMBER_DETAILS ND " +
                    "INNER JOIN NGEN_TEMPLATE_MASTER TM ON ND.TEMPLATE_ID=TM.TEMPLATE_ID WHERE " +
                    "TM.MODULE_ID=" + iModuleId.ToString() + " AND ND.IS_DELETED=1 ORDER BY TEMPLATE_DESC";

                                if (sSql != "")
                                {
                                    sarrQuery[0] = sSql;
                                    iMessageId = oTools.GetData(oTools.Native, sarrQuery, ref oDsDel_Templates, ref sMessageOut);
                                    if (iMessageId == -1)
                                    {
                                        throw new Exception(sMessageOut);
                                    }
                                    if (oDsDel_Templates != null)
                                    {
                                        if (oDsDel_Templates.Tables.Count > 0)
                                        {
                                            if (oDsDel_Templates.Tables[0].Rows.Count > 0)
                                            {
                                                try
                                                {
                                                    cboDel_Template.SelectedIndexChanged -= new EventHandler(this.cboDel_Template_SelectedIndexChanged);
                                                    cboDel_Template.DataSource = oDsDel_Templates.Tables[0];
                                                    cboDel_Template.DisplayMember = "TEMPLATE_DESC";
                                                    cboDel_Template.ValueMember = "TEMPLATE_ID";
                                                    cboDel_Template.SelectedIndex = -1;
                                                }
                                                catch
                                                {
                                                }
                                                finally
                                                {
                                                    cboDel_Template.SelectedIndexChanged += new EventHandler(this.cboDel_Template_SelectedIndexChanged);
                                                }
                                            }
                                        }
                                    }
                                }

                                #endregion
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "NumberGenerator");
                }
                catch { }
                rsErr = ex.Message;
            }
            Cursor.Current = Cursors.Default;
            return iRetVal;
        }
        #endregion

        #region FillBlocks
        /// <summary>
        /// This function fills the gridview named gvSelectedBlks
        /// </summary>
        /// <param name="iTmpl_id"></param>

        private void FillBlocks(int iTmpl_id)
        {
            // Loads the blocks of template iTmpl_id into oDsSelectedBlks, adds the value columns,
            // prefills values from mappings or defaults and binds the grid. Errors are logged and
            // shown; nothing is returned.
            String[] sarrQuery = new String[1];
            String sMessageOut = string.Empty;
            int iMessageId = -1;
            DataRow drMapField = null;
            int iLength = 0;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Rows come ordered by POSITION for the grid. DISPLAY_ORDER is fetched as well
                // because ShowPreview orders by it instead. MAPPING_FIELD drives the prefill
                // below, and REVERSE_MAPPING_FIELD reaches the caller through oDsRevMapping.
                sarrQuery[0] = "*,SELECT NGEN_TEMPLATE_DETAILS.TEMPLATE_ID,NGEN_BLOCK_MASTER.BLOCK_ID, " +
        " NGEN_BLOCK_MASTER.BLOCK_CODE, NGEN_BLOCK_MASTER.BLOCK_DESC, NGEN_BLOCK_MASTER.BLOCK_TYPE," +
        "NGEN_BLOCK_MASTER.LENGTH, NGEN_BLOCK_MASTER.DATA_TYPE,  NGEN_TEMPLATE_DETAILS.POSITION, " +
        "NGEN_TEMPLATE_DETAILS.IS_INDEPENDENT, NGEN_TEMPLATE_DETAILS.START_NO, NGEN_TEMPLATE_DETAILS.END_NO,NGEN_TEMPLATE_DETAILS.NEXT_NO, NGEN_TEMPLATE_DETAILS.SEPERATOR, " +
        "NGEN_TEMPLATE_DETAILS.DEPENDENT_QUERY, NGEN_TEMPLATE_DETAILS.DISPLAY_ORDER,NGEN_BLOCK_MASTER.DEFAULT_VALUE," +
        "NGEN_BLOCK_MASTER.QUERY, NGEN_BLOCK_MASTER.DATE_FORMAT,NGEN_TEMPLATE_DETAILS.MAPPING_FIELD,NGEN_TEMPLATE_DETAILS.REVERSE_MAPPING_FIELD " +
        " FROM NGEN_TEMPLATE_DETAILS INNER JOIN NGEN_BLOCK_MASTER " +
        " ON NGEN_TEMPLATE_DETAILS.BLOCK_ID = NGEN_BLOCK_MASTER.BLOCK_ID WHERE NGEN_TEMPLATE_DETAILS.TEMPLATE_ID= " + iTmpl_id.ToString() + " ORDER BY NGEN_TEMPLATE_DETAILS.POSITION";
                iMessageId = oTools.GetData(oTools.Native, sarrQuery, ref oDsSelectedBlks, ref sMessageOut);
                if (oDsSelectedBlks != null)
                {
                    if (oDsSelectedBlks.Tables.Count > 0)
                    {
                        // BLK_NEW_VALUE is the column the value editor gcNewValue is bound to, and
                        // the one every other method reads as the block's current value.
                        oDsSelectedBlks.Tables[0].Columns.Add("BLK_NEW_VALUE", typeof(System.String));
                        oDsSelectedBlks.Tables[0].AcceptChanges();
                        oDsSelectedBlks.Tables[0].Columns.Add("BLK_NEW_VALUE_DATE", typeof(System.String));
                        oDsSelectedBlks.Tables[0].AcceptChanges();
                        // Keying on BLOCK_ID is what lets LoadValues and the handlers call
                        // Rows.Find with a block id. A template that lists the same block twice
                        // makes this assignment throw, and the catch reports it.
                        oDsSelectedBlks.Tables[0].PrimaryKey = new DataColumn[] { oDsSelectedBlks.Tables[0].Columns["BLOCK_ID"] };
                        oDsSelectedBlks.Tables[0].AcceptChanges();
                        /*Fill the mapped or default values for the blocks wherever applicable*/
                        foreach (DataRow drTemp in oDsSelectedBlks.Tables[0].Rows)
                        {
                            // Only LOV, AUTOGENERATE and MANUAL blocks get a starting value here.
                            // DATE, WRENCH and any other type start empty and must be filled by
                            // the user.
                            if ((drTemp["BLOCK_TYPE"].ToString().ToUpper() == "LOV") || (drTemp["BLOCK_TYPE"].ToString().ToUpper() == "AUTOGENERATE") || (drTemp["BLOCK_TYPE"].ToString().ToUpper() == "MANUAL"))
                            {
                                // A MANUAL block with a mapping field takes the caller's value for
                                // that field when oDsMapFields has rows. Every other case in this
                                // group falls back to DEFAULT_VALUE when one is set.
                                if ((drTemp["BLOCK_TYPE"].ToString().ToUpper() == "MANUAL") && (drTemp["MAPPING_FIELD"].ToString() != "") && (oDsMapFields != null) && (oDsMapFields.Tables.Count > 0) && (oDsMapFields.Tables[0].Rows.Count > 0))
                                {
                                    drMapField = oDsMapFields.Tables[0].Rows.Find(drTemp["MAPPING_FIELD"].ToString().ToUpper());
                                    if ((drMapField != null) && (drMapField["FIELD_NAME"].ToString() != ""))
                                    {
                                        // The mapped value is cut to the block's LENGTH. Example:
                                        // with LENGTH 5, VALUE ABCDEFG gives ABCDE and VALUE AB is
                                        // kept as is. A LENGTH that is not a number throws, which
                                        // stops the prefill for all remaining rows and shows the
                                        // error.
                                        iLength = Convert.ToInt32(drTemp["LENGTH"].ToString());
                                        if (drMapField["VALUE"].ToString().Length > 0)
                                        {
                                            if (iLength < drMapField["VALUE"].ToString().Length)
                                                drTemp["BLK_NEW_VALUE"] = drMapField["VALUE"].ToString().Substring(0, iLength);
                                            else
                                                drTemp["BLK_NEW_VALUE"] = drMapField["VALUE"].ToString();
                                        }
                                        else
                                        {
                                            // An empty mapped value falls back to DEFAULT_VALUE,
                                            // which may itself be empty.
                                            drTemp["BLK_NEW_VALUE"] = drTemp["DEFAULT_VALUE"].ToString();
                                        }
                                    }
                                    else if (drTemp["DEFAULT_VALUE"].ToString() != "")
                                    {
                                        drTemp["BLK_NEW_VALUE"] = drTemp["DEFAULT_VALUE"].ToString();
                                    }
                                }
                                else if (drTemp["DEFAULT_VALUE"].ToString() != "")
                                {
                                    drTemp["BLK_NEW_VALUE"] = drTemp["DEFAULT_VALUE"].ToString();
                                }
                            }
                        }
                        // Accepting changes makes the prefilled values the baseline before the
                        // grid is bound to the table's DefaultView. From then on, grid edits write
                        // straight into this table.
                        oDsSelectedBlks.Tables[0].AcceptChanges();
                        grdctrlSelectedBlks.DataSource = oDsSelectedBlks.Tables[0].DefaultView;
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "NumberGenerator");
                }
                catch { }
                // Exceptions with an empty message are logged but not shown.
                if (ex.Message != "") MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            Cursor.Current = Cursors.Default;
        }

        #endregion

        #region FillDependentBlocks
        /// <summary>
        /// This function fills dependent blocks
        /// </summary>
        private void FillDependentBlocks(int iTemplateid)
        {
            String[] sarrQuery = new String[1];
            String sMessageOut = string.Empty;
            int iMessageId = -1;
            try
            {
                // Each row links a block (BLOCK_ID) to one block it depends on
                // (DEPENDENT_BLOCK_ID), with the latter's type, length and POSITION in this
                // template. Callers filter by BLOCK_ID to find which blocks need values first, and
                // use POSITION to filter the grid down to them. Load runs this before FillBlocks.
                sarrQuery[0] = "*,SELECT  NGEN_BLOCK_LINKS.BLOCK_ID, " +
        "NGEN_BLOCK_MASTER.BLOCK_CODE, NGEN_BLOCK_MASTER.BLOCK_DESC,  " +
        "NGEN_BLOCK_MASTER.BLOCK_TYPE,NGEN_BLOCK_MASTER.DATA_TYPE, " +
        "NGEN_BLOCK_MASTER.LENGTH,  NGEN_BLOCK_LINKS.TEMPLATE_ID,NGEN_BLOCK_LINKS.DEPENDENT_BLOCK_ID" +
        "  ,NGEN_TEMPLATE_DETAILS.POSITION " +
        " FROM NGEN_BLOCK_MASTER INNER JOIN NGEN_BLOCK_LINKS " +
        " ON NGEN_BLOCK_MASTER.BLOCK_ID = NGEN_BLOCK_LINKS.DEPENDENT_BLOCK_ID " +
        " INNER JOIN NGEN_TEMPLATE_DETAILS ON NGEN_TEMPLATE_DETAILS.TEMPLATE_ID=NGEN_BLOCK_LINKS.TEMPLATE_ID " +
        "AND NGEN_TEMPLATE_DETAILS.BLOCK_ID=NGEN_BLOCK_LINKS.DEPENDENT_BLOCK_ID " +
        " WHERE NGEN_BLOCK_LINKS.TEMPLATE_ID= " + iTemplateid.ToString() + "  ORDER BY NGEN_BLOCK_LINKS.DEPENDENT_BLOCK_ID";
                // The return code is not checked; the catch below covers only exceptions.
                iMessageId = oTools.GetData(oTools.Native, sarrQuery, ref oDsDependentBlks, ref sMessageOut);
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "NumberGenerator");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #endregion

        #region ShowPreview
        /// <summary>
        /// This function shows the Preview of Generated Number
        /// </summary>
        private void ShowPreview()
        {
            // Cleared first so that any early return or swallowed error leaves an empty preview
            // rather than a stale one.
            txtGenNo.Text = "";

            string sErr = string.Empty;
            string sDate = string.Empty;

            Int32 iRetVal = -1;
            Int32 iCounter = -1;
            Int32 iDisplayOrder = -1;
            string sDatetimeOut = string.Empty;
            string sDateformat = string.Empty;

            // Supplies the date formatting and the separator lookup used for each block.
            NumberGen oobjNumberGen = new NumberGen(ref oTools);

            try
            {
                // Pushes the value still held by the active cell editor into its row, so the
                // preview includes the user's latest keystrokes.
                gvSelectedBlks.PostEditor();
                if (oDsSelectedBlks != null)
                {
                    if (oDsSelectedBlks.Tables.Count > 0)
                    {
                        DataSet dsTempSelectedBlks = new DataSet();
                        // Sorting a copy leaves the grid's own view, which follows POSITION,
                        // untouched.
                        dsTempSelectedBlks = oDsSelectedBlks.Copy();
                        dsTempSelectedBlks.Tables[0].DefaultView.Sort = "DISPLAY_ORDER";
                        // The preview joins blocks in DISPLAY_ORDER, not POSITION. Example:
                        // POSITION 1, 2, 3 with DISPLAY_ORDER 3, 1, 2 gives the values of
                        // positions 2, 3 and 1, in that order.
                        DataTable dtSortedTable = dsTempSelectedBlks.Tables[0].DefaultView.ToTable();


                        //Get the no. of blocks selected
                        iCounter = dtSortedTable.Rows.Count;
                        // The last row after sorting is the final block, which never gets a
                        // trailing separator. With no rows at all, Rows[-1] throws and the empty
                        // catch leaves the preview blank.
                        iDisplayOrder = System.Convert.ToInt32(dtSortedTable.Rows[iCounter - 1]["DISPLAY_ORDER"].ToString());

                        foreach (DataRow row in dtSortedTable.Rows)
                        {
                            // sTemp starts as the raw value. For DATE blocks, GetFormattedDate
                            // rewrites it in the block's DATE_FORMAT, and that text is what gets
                            // appended.
                            string sTemp = row["BLK_NEW_VALUE"].ToString();
                            if (row["BLK_NEW_VALUE"].ToString() != "")
                            {
                                if (row["BLOCK_TYPE"].ToString().ToUpper() == "DATE")
                                {
                                    sDateformat = row["DATE_FORMAT"].ToString();
                                    sTemp = row["BLK_NEW_VALUE"].ToString();
                                    // A failure here throws into the empty catch, so the text
                                    // appended up to this block stays in the box.
                                    iRetVal = oobjNumberGen.GetFormattedDate(ref sTemp, sDateformat, ref sDatetimeOut);
                                    if (iRetVal != 1)
                                    {
                                        throw new Exception(sDatetimeOut);
                                    }
                                }
                                // A negative SEPERATOR means no separator: the value is appended
                                // on its own.
                                if (System.Convert.ToInt32(row["SEPERATOR"].ToString()) < 0)
                                {
                                    txtGenNo.Text = txtGenNo.Text + sTemp.ToString();
                                }
                                else
                                {
                                    // On success, GetBlock_Seperator returns the separator text in
                                    // sErr. Example: values PRJ and 001, with the first block's
                                    // separator resolving to a dash, give PRJ-001, because the
                                    // last block in display order never takes one.
                                    iRetVal = oobjNumberGen.GetBlock_Seperator(System.Convert.ToInt32(row["SEPERATOR"].ToString()), ref sErr);
                                    if (iRetVal == 1)
                                    {
                                        // The final block's separator is left out.
                                        if (iDisplayOrder == System.Convert.ToInt32(row["DISPLAY_ORDER"].ToString()))
                                        {
                                            if (row["BLOCK_TYPE"].ToString().ToUpper() == "DATE")
                                                txtGenNo.Text = txtGenNo.Text + sTemp.ToString();
                                            else
                                                txtGenNo.Text = txtGenNo.Text + row["BLK_NEW_VALUE"].ToString();
                                        }
                                        else
                                        {
                                            if (row["BLOCK_TYPE"].ToString().ToUpper() == "DATE")
                                                txtGenNo.Text = txtGenNo.Text + sTemp.ToString() + sErr;
                                            else
                                                txtGenNo.Text = txtGenNo.Text + row["BLK_NEW_VALUE"].ToString() + sErr;
                                        }
                                    }
                                    else
                                    {
                                        // If the separator lookup fails, the value is appended
                                        // without one.
                                        if (row["BLOCK_TYPE"].ToString().ToUpper() == "DATE")
                                            txtGenNo.Text = txtGenNo.Text + sTemp.ToString();
                                        else
                                            txtGenNo.Text = txtGenNo.Text + row["BLK_NEW_VALUE"].ToString();
                                    }
                                }
                            }
                            else
                            {
                                // Any block without a value blanks the preview and stops, so a
                                // preview appears only once every block has a value.
                                txtGenNo.Text = "";
                                return;
                            }
                        }
                    }
                }
         
            }
            catch
            {
            }
        }

        #endregion

        #region LoadValues
        /// <summary>
        /// This function loads the values of the blocks,
        /// and assigns it to the blocks of  Window later
        /// </summary>
        /// <param name="oDrFindBlk"></param>
        /// <param name="oDSTemplate"></param>
        private void LoadValues(DataRow oDrFindBlk, DataSet oDSTemplate)
        {
            // Sets up the value editor of the BLK_NEW_VALUE column for the block in oDrFindBlk;
            // oDSTemplate is a one-row copy of that block. ColumnEdit applies to the whole column,
            // so the editor changes for every row; this works because only the focused row is
            // being edited. Called on row focus, on template change and after an LOV pick.
            String[] sarrQuery = new String[1];
            DataSet oDsNextLOV = new DataSet();
            DataSet oDsLOV = new DataSet();
            String sErr = string.Empty;
            String sSql = string.Empty;
            string sMessageOut = string.Empty;
            DataSet oDsClone = new DataSet();
            String sBlockType = string.Empty;
            try
            {
                sBlockType = oDrFindBlk["BLOCK_TYPE"].ToString().ToUpper();
                switch (sBlockType)
                {
                    case "LOV":
               
                    // LOV blocks use the combo with its text box hidden, so the user can only pick
                    // a listed value.
                    gvSelectedBlks.Columns["BLK_NEW_VALUE"].ColumnEdit = riIComboBox;
                    riIComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;

                    // Both ids must be present before the list can be requested.
                    if (oDSTemplate.Tables[0].Rows[0]["TEMPLATE_ID"].ToString().Length > 0 && oDSTemplate.Tables[0].Rows[0]["BLOCK_ID"].ToString().Length > 0)
                    {

                        // This collects the blocks linked to this LOV through DEPENDENT_BLOCK_ID,
                        // so their current values can be sent with the LOV request.
                        // FillDependentBlocks must already have run for the current template;
                        // otherwise Tables[0] is missing and the catch shows the error.
                        DataRow[] selRow = oDsDependentBlks.Tables[0].Select("BLOCK_ID=" + Convert.ToInt32(oDrFindBlk["BLOCK_ID"].ToString()).ToString());
                        DataRow foundTemplate = null;
                        String sFilterString = string.Empty;
                        // Clone copies only the schema. The loop then imports the current rows of
                        // the blocks this LOV depends on, values included.
                        oDsClone = oDsSelectedBlks.Clone();
                        foreach (DataRow drTemp in selRow)
                        {

                            // Rows.Find uses the BLOCK_ID key set in FillBlocks; a dependency that
                            // is not in the template is skipped.
                            foundTemplate = oDsSelectedBlks.Tables[0].Rows.Find(Convert.ToInt32(drTemp["DEPENDENT_BLOCK_ID"].ToString()));
                            if (foundTemplate != null)
                            {
                                oDsClone.Tables[0].ImportRow(foundTemplate);
                                oDsClone.Tables[0].AcceptChanges();
                            }
                        }
                        
                        // The request is built in three steps. The service creates the input
                        // schema, INPUT_MAIN gets one row naming the template and block, and
                        // INPUT_BLOCK_DETAILS gets one row per dependency with its current value.
                        // PROCESS_ID 1 ties the rows together.
                        cNumberGenerator oobjNumberGen = new cNumberGenerator(ref oTools);
                        DataSet oDsInput = null;
                        DataRow oDrDetails = null;
                        ReturnCode_Nucleus iRetVal = ReturnCode_Nucleus.Failed;

                        /*retrieve step 1: Create schema*/
                        if (oobjNumberGen.GetSchemaGetLOVDetails(ref oDsInput, ref sErr) == ReturnCode_Nucleus.Failed)
                        {
                            throw new Exception(sErr);
                        }

                        /*retrieve step 2: Create input main table and fill row with data*/
                        oDrDetails = oDsInput.Tables["INPUT_MAIN"].NewRow();
                        oDrDetails["PROCESS_ID"] = 1;
                        oDrDetails["TEMPLATE_ID"] = oDSTemplate.Tables[0].Rows[0]["TEMPLATE_ID"];
                        oDrDetails["BLOCK_ID"] = oDSTemplate.Tables[0].Rows[0]["BLOCK_ID"];
                        oDsInput.Tables["INPUT_MAIN"].Rows.Add(oDrDetails);

                        // With no dependencies, the request carries only the INPUT_MAIN row.
                        if (oDsClone != null && oDsClone.Tables.Count > 0 && oDsClone.Tables[0].Rows.Count > 0)
                        {
                            for (int iCnt = 0; iCnt < oDsClone.Tables[0].Rows.Count; iCnt++)
                            {
                                oDrDetails = oDsInput.Tables["INPUT_BLOCK_DETAILS"].NewRow();
                                oDrDetails["PROCESS_ID"] = 1;
                                oDrDetails["BLOCK_ID"] = oDsClone.Tables[0].Rows[iCnt]["BLOCK_ID"];
                                oDrDetails["BLOCK_VALUE"] = oDsClone.Tables[0].Rows[iCnt]["BLK_NEW_VALUE"];
                                oDsInput.Tables["INPUT_BLOCK_DETAILS"].Rows.Add(oDrDetails);
                            }
                        }

                        /*retrieve step 3: Retreive Column Details*/
                        iRetVal = oobjNumberGen.GetLOVDetails(ref oDsInput, ref oDsNextLOV, ref sErr);
                        if (iRetVal == ReturnCode_Nucleus.Failed)
                        {
                            throw new Exception(sErr);
                        }

                        /*Step 4 assign the values*/
                        if (oDsNextLOV != null && oDsNextLOV.Tables.Count > 0 && oDsNextLOV.Tables[0].Rows.Count > 0)
                        {
                            // The list is replaced only when the service returns rows; an empty
                            // answer leaves the earlier items in place.
                            riIComboBox.Items.Clear();
                            foreach (DataRow drLov in oDsNextLOV.Tables[0].Rows)
                                riIComboBox.Items.Add(drLov["VALUE"].ToString());
                        }
                    }



                    break;
                    case "DATE":
                    // DATE blocks switch to rpiDateNew, whose value rpiDateNew_Leave later
                    // rewrites as dd-MMM-yyyy text. Both date items get the same pattern and are
                    // made editable.
                    gvSelectedBlks.Columns["BLK_NEW_VALUE"].ColumnEdit = rpiDateNew;
                   gvSelectedBlks.Columns["BLK_NEW_VALUE"].OptionsColumn.AllowEdit = true;
                   
                   riIDate.DisplayFormat.FormatString = "dd-MMM-yyyy";
                   riIDate.EditFormat.FormatString = "dd-MMM-yyyy";
                   riIDate.EditMask = "dd-MMM-yyyy";
                   riIDate.ReadOnly = false;

                   rpiDateNew.DisplayFormat.FormatString = "dd-MMM-yyyy";
                   rpiDateNew.EditFormat.FormatString = "dd-MMM-yyyy";
                   rpiDateNew.EditMask = "dd-MMM-yyyy";
                   rpiDateNew.ReadOnly = false;

                    break;
                    default:
                        // Every other type, such as MANUAL, AUTOGENERATE or WRENCH, uses the combo
                        // with no items and no text box, so the value can only come from the
                        // button handled in riIComboBox_ButtonClick.
                        gvSelectedBlks.Columns["BLK_NEW_VALUE"].ColumnEdit = riIComboBox;
                        //If LOV data is exists already in the combobox clear it
                        if (riIComboBox != null && riIComboBox.Items != null && riIComboBox.Items.Count > 0)
                            riIComboBox.Items.Clear();

                        riIComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown but not logged.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #region FillLOV
        /// <summary>
        /// This function fills LOVs in the the textbox
        /// </summary>
        /// <param name="sTable"></param>
        /// <param name="rsErr"></param>
        /// <returns></returns>
        private DataSet FillLOV(string sTable, ref string rsErr)
        {
            // Returns the NEXTVALUE rows of the named table. Failures are swallowed, so the caller
            // gets an empty DataSet and finds the reason only in rsErr, when GetData reported one.
            DataSet oDS = new DataSet();
            try
            {
                String[] sarrQuery = new String[1];
                int iRetVal = 1;
                sarrQuery[0] = "*,SELECT NEXTVALUE FROM " + sTable;
                iRetVal = oTools.GetData(oTools.Native, sarrQuery, ref oDS, ref rsErr);
                if (iRetVal != 1)
                    throw new Exception(rsErr);
            }
            catch (Exception)
            {

            }
            return oDS;

        }
        #endregion

        #region FillDeletedNumbers
        /// <summary>
        /// This methos fills the deleted numbers in the Grid.
        /// </summary>
        /// <param name="iObjectId">TemplateId</param>
        /// <param name="sErr">Error Message</param>
        /// <returns>Success or Failed</returns>
        private int FillDeletedNumbers(int iObjectId, ref String sErr)
        {
            String[] sarrQuery = new String[1];
            int iRetVal = -1;
            // Asks the native service for the deleted numbers of template iObjectId, the
            // parameter, which hides the field of the same name. The numbers are then bound to the
            // deleted-number grid.
            cNumberGenerator oNumGen = new cNumberGenerator(ref oTools);
            ReturnCode_Nucleus oResult = ReturnCode_Nucleus.Failed;
            try
            {
                //Call the Native Method

                oResult = oNumGen.GetDeletedNumbers(iObjectId, ref oDsDeletedNumbers, ref sErr);

                // Returns 1 when the call succeeds and yields a table, even an empty one. In the
                // empty case the grid keeps whatever it showed before.
                if (oResult == ReturnCode_Nucleus.Success)
                {
                    if (oDsDeletedNumbers != null)
                    {
                        if (oDsDeletedNumbers.Tables.Count > 0)
                        {
                            if (oDsDeletedNumbers.Tables[0].Rows.Count > 0)
                            {
                                gvDelNos.OptionsSelection.EnableAppearanceFocusedCell = false;
                                // Pick-many mode adds two columns. ID is numbered 1, 2, 3 in row
                                // order; Up and Down swap it to reorder rows, and SortGrid sorts
                                // by it. ICHK starts at 0 and is bound to the check-box column,
                                // whose checked and unchecked values are 1 and 0.
                                if (bNewForAll)
                                {
                                    // Fixed size for the panel that holds the check-box grid.
                                    panel7.Size = new System.Drawing.Size(624, 334);
                                    gcChk.Visible = true;
                                    gcChk.VisibleIndex = 0;
                                    chkSelectAll.Visible = true;
                                    oDsDeletedNumbers.Tables[0].Columns.Add("ID", typeof(System.Int32));
                                    oDsDeletedNumbers.Tables[0].Columns.Add("ICHK", typeof(System.Int32));//chkbox
                                    for (int iCnt = 0; iCnt < oDsDeletedNumbers.Tables[0].Rows.Count; iCnt++)
                                    {
                                        oDsDeletedNumbers.Tables[0].Rows[iCnt]["ID"] = (iCnt + 1);
                                        oDsDeletedNumbers.Tables[0].Rows[iCnt]["ICHK"] = 0;//chkbox
                                    }
                                    oDsDeletedNumbers.AcceptChanges();
                                }
                                // Clearing the source first makes the grid rebind even when the
                                // same view object is assigned again.
                                grdDelNos.DataSource = null;
                                grdDelNos.DataSource = oDsDeletedNumbers.Tables[0].DefaultView;
                            }
                            iRetVal = 1;        //Success
                        }
                    }
                }
            }
            catch (Exception Exe)
            {
                try
                {
                    // Errors are logged only; the caller sees -1 and shows its own message.
                    oTools.ErrorLog(Exe.ToString(), Exe.Message, "FillDeletedNumbers", this.Name, "NumberGenerator");
                }
                catch { }
            }
            return iRetVal;
        }
        #endregion

        #region Event Methods

        private void tableLayoutPanel2_Paint(object sender, PaintEventArgs e)
        {
        }

        private void tabPage1_Click(object sender, EventArgs e)
        {
        }

        private void tabPage2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting the result before closing lets a ShowDialog caller see DialogResult.Cancel.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the btnOk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // SelectGeneratedNumber shows its own errors; this catch only logs anything that
                // still escapes.
                SelectGeneratedNumber();
            }
            catch (Exception Exe)
            {
                try
                {
                    oTools.ErrorLog(Exe.ToString(), Exe.Message, "btnOk_Click", this.Name, "NumberGenerator");
                }
                catch { }
            }
        }
         private void SelectGeneratedNumber()
        {
            // Works on the tab in view. On the new-number tab it checks that every block has a
            // value, then generates one number, or a batch in multi-document mode. On the
            // deleted-number tab it picks one or more deleted numbers and builds the statements
            // that restore them. Both paths store results in the public fields and hide the form.
            string[] sarrQuery = new string[1];
            string sMessageOut = string.Empty;
            int iMessageId = -1;
            DataSet oDs = new DataSet();
            DataRow dr = null;
            DataRow dr1 = null;
            int i = 0;
            // Index of the first reused number in the multi-document deleted branch. It is raised
            // to the existing Tables[1] row count plus one when the caller's set already holds
            // rows.
            int j = 1;
            cNumberGenerator oobjNumberGen = null;
            DataSet oDsInput = null;
            DataRow drDetails = null;
            string sDeletedNo = string.Empty;
            bool bIsValueExists = false;
            int iAutoNumberBlockId = 0;
            try
            {
                if (tbGenerate.SelectedTab == tbNewnumbers)
                {
                    // A template with no blocks gets its own message below.
                    if ((oDsSelectedBlks != null) && (oDsSelectedBlks.Tables.Count > 0) && (oDsSelectedBlks.Tables[0].Rows.Count > 0))
                    {
                        if (oDsSelectedBlks.Tables.Count > 0)
                        {
                            bool bIsRowExists = true;
                            string sSelectionString = string.Empty;
                            // Collects every block without a value. Example: empty blocks at
                            // positions 2 and 4 give POSITION = '2' OR POSITION = '4'. The grid is
                            // filtered to just those rows before returning, so nothing is
                            // generated.
                            foreach (DataRow drTemp in oDsSelectedBlks.Tables[0].Rows)
                            {
                                if (drTemp["BLK_NEW_VALUE"].ToString() == "")
                                {
                                    bIsRowExists = false;
                                    if (sSelectionString.Length < 1)
                                        sSelectionString = "POSITION = '" + drTemp["POSITION"].ToString() + "'";
                                    else
                                        sSelectionString = sSelectionString + " OR POSITION = '" + drTemp["POSITION"].ToString() + "'";

                                }
                            }
                            if ((bIsRowExists == false) && sSelectionString.Length > 0)
                            {
                                MessageBox.Show(WMsg.MsgManager.GetMessage("M_9588"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                ((DevExpress.XtraGrid.Views.Grid.GridView)(gvSelectedBlks)).ActiveFilter.Clear();
                                ((DevExpress.XtraGrid.Views.Grid.GridView)(gvSelectedBlks)).ActiveFilter.Add(((DevExpress.XtraGrid.Views.Grid.GridView)(gvSelectedBlks)).Columns["POSITION"],
                                           new DevExpress.XtraGrid.Columns.ColumnFilterInfo(sSelectionString, "Value = ''"));
                                return;
                            }

                        }
                    }
                    else
                    {
                        // No block rows at all: a message, then a return with the form still open.
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_17396"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    //If this form is called from Generate multiple doc form Author new docs
                    if (bMulDoc)
                    {
                        //Check for the doc already exists
                        if ((oDsUpdateFlag != null) && (oDsUpdateFlag.Tables.Count > 1) && (oDsUpdateFlag.Tables[1].Rows.Count > 0))
                        {
                            j = oDsUpdateFlag.Tables[1].Rows.Count + 1;
                        }
                        // Bulk request: the same schema and block rows as the single path, then
                        // GenerateNumberBulk for iCount numbers.
                        oobjNumberGen = new cNumberGenerator(ref oTools);
                        /*retrieve step 1: Create schema*/
                        if (oobjNumberGen.GetSchemaGenerateNumber(ref oDsInput, ref sMessageOut) != ReturnCode_Nucleus.Success)
                        {
                            throw new Exception(sMessageOut);
                        }
                        /*retrieve step 2: Create input main table and fill row with data*/
                        drDetails = oDsInput.Tables["INPUT_MAIN"].NewRow();
                        drDetails["PROCESS_ID"] = 1;
                        drDetails["TEMPLATE_ID"] = iObjectId;
                        oDsInput.Tables["INPUT_MAIN"].Rows.Add(drDetails);
                        oDsInput.AcceptChanges();
                        for (int iCnt = 0; iCnt < oDsSelectedBlks.Tables[0].Rows.Count; iCnt++)
                        {
                            drDetails = oDsInput.Tables["INPUT_BLOCK_DETAILS"].NewRow();
                            drDetails["PROCESS_ID"] = 1;
                            drDetails["BLOCK_ID"] = Convert.ToInt32(oDsSelectedBlks.Tables[0].Rows[iCnt]["BLOCK_ID"].ToString());
                            if (oDsSelectedBlks.Tables[0].Rows[iCnt]["BLOCK_TYPE"].ToString().ToUpper() == "DATE")
                            {
                                if (oDsSelectedBlks.Tables[0].Rows[iCnt]["BLK_NEW_VALUE"].ToString().Length > 0)
                                {
                                    NumberGen oobjNumberGenTemp = new NumberGen(ref oTools);
                                    string sSdateFormat = oDsSelectedBlks.Tables[0].Rows[iCnt]["DATE_FORMAT"].ToString();

                                    // The stored text is parsed with the current culture. It is
                                    // then written in en-US as four-digit year, abbreviated
                                    // English month name and two-digit day, and GetFormattedDate
                                    // rewrites it in the block's DATE_FORMAT. The single path
                                    // below uses a two-digit month number instead of the name.
                                    string sDatetimeIn = Convert.ToDateTime(oDsSelectedBlks.Tables[0].Rows[iCnt]["BLK_NEW_VALUE"].ToString()).ToString("yyyy/MMM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                    //Retreiving the paticular formated date
                                    oobjNumberGenTemp.GetFormattedDate(ref sDatetimeIn, sSdateFormat, ref sMessageOut);
                                    drDetails["BLOCK_VALUE"] = sDatetimeIn;
                                }
                            }
                            else
                            {
                                drDetails["BLOCK_VALUE"] = oDsSelectedBlks.Tables[0].Rows[iCnt]["BLK_NEW_VALUE"].ToString();
                            }
                            oDsInput.Tables["INPUT_BLOCK_DETAILS"].Rows.Add(drDetails);
                            oDsInput.AcceptChanges();
                            //the value of autogenerated block id is taken
                            if (oDsSelectedBlks.Tables[0].Rows[iCnt]["BLOCK_TYPE"].ToString().ToUpper() == "AUTOGENERATE")
                            {
                                // If a template has several AUTOGENERATE blocks, the last one
                                // wins; with none, the id stays 0. That id goes into every
                                // INPUT_DEPENDENT_DETAILS row.
                                iAutoNumberBlockId = Convert.ToInt32(oDsSelectedBlks.Tables[0].Rows[iCnt]["BLOCK_ID"].ToString());
                            }
                        }

                        // Each caller-supplied NextNumberInfo row becomes one dependent-details
                        // row tied to the auto-number block.
                        if (oDsNextNumberInfo != null && oDsNextNumberInfo.Tables.Count > 0 && oDsNextNumberInfo.Tables[0].Rows.Count > 0)
                        {
                            for (int iCnt = 0; iCnt < oDsNextNumberInfo.Tables[0].Rows.Count; iCnt++)
                            {
                                drDetails = oDsInput.Tables["INPUT_DEPENDENT_DETAILS"].NewRow();
                                drDetails["PROCESS_ID"] = 1;
                                drDetails["BLOCK_ID"] = iAutoNumberBlockId;
                                drDetails["ORDER_ID"] = oTools.ConvertToInt(oDsNextNumberInfo.Tables[0].Rows[iCnt]["ORDER_ID"].ToString());
                                drDetails["TRANS_TYPE_CODE"] = oDsNextNumberInfo.Tables[0].Rows[iCnt]["TRANS_TYPE_CODE"].ToString();
                                oDsInput.Tables["INPUT_DEPENDENT_DETAILS"].Rows.Add(drDetails);
                                oDsInput.AcceptChanges();
                      
                            }
                        }

                        /*retrieve step 3: Retreive Column Details*/
                        iMessageId = (int)oobjNumberGen.GenerateNumberBulk(ref oDsInput, iCount, ref sMessageOut,-1);
                        if (iMessageId != (int)(ReturnCode_Nucleus.Success))
                        {
                            throw new Exception(sMessageOut);
                        }
                        // oDs is created empty at the top of the method, so this branch runs on
                        // every call. It builds the three-table layout that oDsUpdateFlag is
                        // cloned from when the caller supplied none.
                        if (oDs == null || oDs.Tables.Count == 0)
                        {
                            oDs.Tables.Add();
                            oDs.Tables[0].Columns.Add("ID", typeof(System.Int32));
                            oDs.Tables[0].Columns.Add("SLNO", typeof(System.Int32));
                            oDs.Tables[0].Columns.Add("QUERY", typeof(System.String));
                            oDs.AcceptChanges();
                            oDs.Tables[0].PrimaryKey = new DataColumn[] { oDs.Tables[0].Columns["SLNO"] };
                            oDs.AcceptChanges();

                            oDs.Tables.Add();
                            oDs.Tables[1].Columns.Add("ID", typeof(System.Int32));
                            oDs.Tables[1].Columns.Add("PROJECT_ID", typeof(System.Int32));
                            oDs.Tables[1].Columns.Add("TEMPLATE_ID", typeof(System.Int32));
                            oDs.Tables[1].Columns.Add("GENERATED_NO", typeof(System.String));
                            oDs.Tables[1].Columns.Add("ASSIGNED", typeof(System.Int32));
                            oDs.AcceptChanges();
                            oDs.Tables[1].PrimaryKey = new DataColumn[] { oDs.Tables[1].Columns["ID"] };
                            oDs.AcceptChanges();

                            oDs.Tables.Add();
                            oDs.Tables[2].Columns.Add("ID", typeof(System.Int32));
                            oDs.Tables[2].Columns.Add("SLNO", typeof(System.Int32));
                            oDs.Tables[2].Columns.Add("QUERY", typeof(System.String));
                            oDs.AcceptChanges();
                            oDs.Tables[2].PrimaryKey = new DataColumn[] { oDs.Tables[2].Columns["SLNO"] };
                            oDs.AcceptChanges();
                        }
                        else
                        {
                            oDs.Tables[0].Rows.Clear();
                            oDs.Tables[0].AcceptChanges();
                            oDs.Tables[1].Rows.Clear();
                            oDs.Tables[1].AcceptChanges();
                            oDs.Tables[2].Rows.Clear();
                            oDs.Tables[2].AcceptChanges();
                        }
                        if (oDsUpdateFlag == null)
                        {
                            oDsUpdateFlag = new DataSet();
                        }
                        // A caller-supplied set that already has tables is used as it is, so it
                        // must have a Tables[1] with these columns.
                        if (oDsUpdateFlag == null || oDsUpdateFlag.Tables.Count == 0)
                        {
                            oDsUpdateFlag = oDs.Clone();
                        }
                        // One Tables[1] row per generated number, with ASSIGNED 0 and ID counting
                        // from 0 on every call. If the caller's Tables[1] is keyed on ID and
                        // already holds those ids, Rows.Add throws, and the catch shows the
                        // message with the form still visible.
                        for (int iCnt = 0; iCnt < oDsInput.Tables["GENERATED_NUMBERS"].Rows.Count; iCnt++)
                        {
                            dr = oDsUpdateFlag.Tables[1].NewRow();
                            dr["ID"] = iCnt;
                            dr["PROJECT_ID"] = iProjectId;
                            dr["TEMPLATE_ID"] = iObjectId;
                            dr["GENERATED_NO"] = oDsInput.Tables["GENERATED_NUMBERS"].Rows[iCnt]["GEN_NO"].ToString();
                            dr["ASSIGNED"] = 0;
                            oDsUpdateFlag.Tables[1].Rows.Add(dr);
                            oDsUpdateFlag.AcceptChanges();
                        }
                        // Hide, not Close, keeps the form object alive so the caller can read the
                        // public fields; DialogResult is set at the end of this method.
                        iSel_TemplateId = iObjectId;
                        oDsRevMapping = oDsSelectedBlks;
                        this.Hide();
                    }
                    else
                    {
                        // Single path: the same request as the bulk path, but GenerateNumber
                        // produces one number, returned in INPUT_MAIN.
                        oobjNumberGen = new cNumberGenerator(ref oTools);
                        /*retrieve step 1: Create schema*/
                        if (oobjNumberGen.GetSchemaGenerateNumber(ref oDsInput, ref sMessageOut) != ReturnCode_Nucleus.Success)
                        {
                            throw new Exception(sMessageOut);
                        }
                        gvSelectedBlks.PostEditor();  // save user's last keypress
                        /*retrieve step 2: Create input main table and fill row with data*/
                        drDetails = oDsInput.Tables["INPUT_MAIN"].NewRow();
                        drDetails["PROCESS_ID"] = 1;
                        drDetails["TEMPLATE_ID"] = iObjectId;
                        oDsInput.Tables["INPUT_MAIN"].Rows.Add(drDetails);
                        oDsInput.AcceptChanges();
                        for (int iCnt = 0; iCnt < oDsSelectedBlks.Tables[0].Rows.Count; iCnt++)
                        {
                            drDetails = oDsInput.Tables["INPUT_BLOCK_DETAILS"].NewRow();
                            drDetails["PROCESS_ID"] = 1;
                            drDetails["BLOCK_ID"] = Convert.ToInt32(oDsSelectedBlks.Tables[0].Rows[iCnt]["BLOCK_ID"].ToString());
                            if (oDsSelectedBlks.Tables[0].Rows[iCnt]["BLOCK_TYPE"].ToString().ToUpper() == "DATE")
                            {
                                if (oDsSelectedBlks.Tables[0].Rows[iCnt]["BLK_NEW_VALUE"].ToString().Length > 0)
                                {
                                    NumberGen oobjNumberGenTemp = new NumberGen(ref oTools);
                                    string sSdateFormat = oDsSelectedBlks.Tables[0].Rows[iCnt]["DATE_FORMAT"].ToString();

                                    // Here the month is a two-digit number, before
                                    // GetFormattedDate applies DATE_FORMAT.
                                    string sDatetimeIn = Convert.ToDateTime(oDsSelectedBlks.Tables[0].Rows[iCnt]["BLK_NEW_VALUE"].ToString()).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                    //Retreiving the paticular formated date
                                    oobjNumberGenTemp.GetFormattedDate(ref sDatetimeIn, sSdateFormat, ref sMessageOut);
                                    drDetails["BLOCK_VALUE"] = sDatetimeIn;
                                }
                            }
                            else
                            {
                                drDetails["BLOCK_VALUE"] = oDsSelectedBlks.Tables[0].Rows[iCnt]["BLK_NEW_VALUE"].ToString();
                            }
                            oDsInput.Tables["INPUT_BLOCK_DETAILS"].Rows.Add(drDetails);
                            oDsInput.AcceptChanges();
                            //the value of autogenerated block id is taken
                            if (oDsSelectedBlks.Tables[0].Rows[iCnt]["BLOCK_TYPE"].ToString().ToUpper() == "AUTOGENERATE")
                            {
                                iAutoNumberBlockId = Convert.ToInt32(oDsSelectedBlks.Tables[0].Rows[iCnt]["BLOCK_ID"].ToString());
                            }
                        }
                        if (oDsNextNumberInfo != null && oDsNextNumberInfo.Tables.Count > 0 && oDsNextNumberInfo.Tables[0].Rows.Count > 0)
                        {
                            for (int iCnt = 0; iCnt < oDsNextNumberInfo.Tables[0].Rows.Count; iCnt++)
                            {
                                drDetails = oDsInput.Tables["INPUT_DEPENDENT_DETAILS"].NewRow();
                                drDetails["PROCESS_ID"] = 1;
                                drDetails["BLOCK_ID"] = iAutoNumberBlockId;
                                drDetails["ORDER_ID"] = oTools.ConvertToInt(oDsNextNumberInfo.Tables[0].Rows[iCnt]["ORDER_ID"].ToString());
                                drDetails["TRANS_TYPE_CODE"] = oDsNextNumberInfo.Tables[0].Rows[iCnt]["TRANS_TYPE_CODE"].ToString();
                                oDsInput.Tables["INPUT_DEPENDENT_DETAILS"].Rows.Add(drDetails);
                                oDsInput.AcceptChanges();
                            }
                        }

                        // The two branches differ only in the counter argument: iNumCounter when
                        // it is positive, otherwise 0.
                        if (iNumCounter > 0)
                        {
                            /*retrieve step 3: Retreive Column Details*/
                            if (oobjNumberGen.GenerateNumber(ref oDsInput, ref sMessageOut, iNumCounter) != ReturnCode_Nucleus.Success)
                            {
                                throw new Exception(sMessageOut);
                            }
                            // The new number is shown in the preview box, and its trimmed text
                            // becomes sGeneratedNo.
                            txtGenNo.Text = oDsInput.Tables["INPUT_MAIN"].Rows[0]["GEN_NO"].ToString();
                            iIncrementCounter++;
                        }
                        else
                        {
                            /*retrieve step 3: Retreive Column Details*/
                            if (oobjNumberGen.GenerateNumber(ref oDsInput, ref sMessageOut, 0) != ReturnCode_Nucleus.Success)
                            {
                                throw new Exception(sMessageOut);
                            }
                            txtGenNo.Text = oDsInput.Tables["INPUT_MAIN"].Rows[0]["GEN_NO"].ToString();
                            iIncrementCounter++;
                        }
                        sGeneratedNo = txtGenNo.Text.Trim();

                        iSel_TemplateId = iObjectId;
                        oDsRevMapping = oDsSelectedBlks;
                        this.Hide();
                    }
                }
                else if (tbGenerate.SelectedTab == tbDeletedNumbers)
                {
                    // Deleted-number tab. Outside pick-many mode, the first selected row's GEN_NO
                    // is taken; in pick-many mode, the checked rows are used in the multi-document
                    // loop.
                    string sDeletedNumber = string.Empty;
                    if (grdDelNos.DataSource != null && gvDelNos.RowCount > 0 && gvDelNos.SelectedRowsCount > 0)
                    {
                        int[] selRows = new int[gvDelNos.SelectedRowsCount];
                        selRows = gvDelNos.GetSelectedRows();

                        if (!bNewForAll)
                        {
                            // A selected handle that maps to no data row ends the method with
                            // nothing changed.
                            DataRow drTemp = (grdDelNos.FocusedView as ColumnView).GetDataRow(selRows[0]);
                            if (drTemp != null)
                                sDeletedNumber = drTemp["GEN_NO"].ToString();
                            else
                                return;
                        }                        
                    }
                    // Goes on when a number was found or pick-many mode is on. With nothing
                    // selected outside pick-many mode, the form simply stays open.
                    if (sDeletedNumber.Trim().Length > 0 || bNewForAll)
                    {
                        // Reads the first selected row again, so even in pick-many mode a row has
                        // to be selected. With none, selRows is empty, indexing it throws, and the
                        // catch shows the message.
                        int[] selRows = new int[gvDelNos.SelectedRowsCount];
                        selRows = gvDelNos.GetSelectedRows();
                        DataRow drTemp = (grdDelNos.FocusedView as ColumnView).GetDataRow(selRows[0]);
                        if (drTemp != null)
                            sDeletedNumber = drTemp["GEN_NO"].ToString();

                        
                        if (oDsUpdateFlag == null)
                        {
                            oDsUpdateFlag = new DataSet();
                        }
                        // A fresh set gets Tables[0]; Tables[1] and Tables[2] are added only in
                        // multi-document mode.
                        if (oDsUpdateFlag != null && oDsUpdateFlag.Tables.Count == 0)
                        {
                            oDsUpdateFlag.Tables.Add();
                            oDsUpdateFlag.Tables[0].Columns.Add("ID", typeof(System.Int32));
                            oDsUpdateFlag.Tables[0].Columns.Add("SLNO", typeof(System.Int32));
                            oDsUpdateFlag.Tables[0].Columns.Add("QUERY", typeof(System.String));
                            oDsUpdateFlag.AcceptChanges();
                            oDsUpdateFlag.Tables[0].PrimaryKey = new DataColumn[] { oDsUpdateFlag.Tables[0].Columns["SLNO"] };
                            oDsUpdateFlag.AcceptChanges();

                            if (bMulDoc)
                            {
                                oDsUpdateFlag.Tables.Add();
                                oDsUpdateFlag.Tables[1].Columns.Add("ID", typeof(System.Int32));
                                oDsUpdateFlag.Tables[1].Columns.Add("PROJECT_ID", typeof(System.Int32));
                                oDsUpdateFlag.Tables[1].Columns.Add("TEMPLATE_ID", typeof(System.Int32));
                                oDsUpdateFlag.Tables[1].Columns.Add("GENERATED_NO", typeof(System.String));
                                oDsUpdateFlag.Tables[1].Columns.Add("ASSIGNED", typeof(System.Int32));
                                oDsUpdateFlag.AcceptChanges();
                                oDsUpdateFlag.Tables[1].PrimaryKey = new DataColumn[] { oDsUpdateFlag.Tables[1].Columns["ID"] };
                                oDsUpdateFlag.AcceptChanges();

                                oDsUpdateFlag.Tables.Add();
                                oDsUpdateFlag.Tables[2].Columns.Add("ID", typeof(System.Int32));
                                oDsUpdateFlag.Tables[2].Columns.Add("SLNO", typeof(System.Int32));
                                oDsUpdateFlag.Tables[2].Columns.Add("QUERY", typeof(System.String));
                                oDsUpdateFlag.AcceptChanges();
                                oDsUpdateFlag.Tables[2].PrimaryKey = new DataColumn[] { oDsUpdateFlag.Tables[2].Columns["SLNO"] };
                                oDsUpdateFlag.AcceptChanges();
                            }
                        }
                        else
                        {
                            // An existing set is reused. ID is added to Tables[0] if missing and
                            // earlier rows are cleared; in multi-document mode, Tables[1] and
                            // Tables[2] are cleared too when present. Each OK therefore replaces
                            // the earlier results rather than adding to them.
                            if (!oDsUpdateFlag.Tables[0].Columns.Contains("ID"))
                            {
                                oDsUpdateFlag.Tables[0].Columns.Add("ID", typeof(System.Int32));
                            }
                            oDsUpdateFlag.Tables[0].AcceptChanges();

                            oDsUpdateFlag.Tables[0].Rows.Clear();
                            oDsUpdateFlag.Tables[0].AcceptChanges();

                            if (bMulDoc)
                            {
                                if (oDsUpdateFlag.Tables.Count == 2)
                                {
                                    oDsUpdateFlag.Tables[1].Rows.Clear();
                                    oDsUpdateFlag.Tables[1].AcceptChanges();
                                }
                                if (oDsUpdateFlag.Tables.Count == 3)
                                {
                                    oDsUpdateFlag.Tables[1].Rows.Clear();
                                    oDsUpdateFlag.Tables[1].AcceptChanges();

                                    oDsUpdateFlag.Tables[2].Rows.Clear();
                                    oDsUpdateFlag.Tables[2].AcceptChanges();
                                }
                            }
                        }
                        if (bMulDoc)
                        {
                            // Tables[1] was cleared just above when the set has two or three
                            // tables, so in those cases j stays at 1 and the loop starts from the
                            // first number.
                            if ((oDsUpdateFlag != null) && (oDsUpdateFlag.Tables.Count > 1) && (oDsUpdateFlag.Tables[1].Rows.Count > 0))
                            {
                                j = oDsUpdateFlag.Tables[1].Rows.Count + 1;
                            }

                            // ToTable copies the rows of the bound view with its RowFilter and
                            // Sort applied, so the order set with Up and Down carries over.
                            if (grdDelNos.DataSource != null)
                                oDtSelectedDeletedNos = ((System.Data.DataView)(grdDelNos.DataSource)).ToTable();
                            if (oDtSelectedDeletedNos != null)
                            {
                                if ((oDtSelectedDeletedNos.Rows.Count > 0) && (oDtSelectedDeletedNos.Columns.Contains("ICHK")))
                                {
                                    oDrDeletedNos = null;
                                    // Checked rows only. Without the ICHK column (pick-many mode
                                    // off), oDrDeletedNos stays as it was.
                                    oDrDeletedNos = oDtSelectedDeletedNos.Select("ICHK=1");
                                }
                            }
                            oDtSelectedDeletedNos.AcceptChanges();

                            // Runs from j to iCount inclusive. Example: iCount 3 and j 1 give
                            // three passes; in pick-many mode pass i takes checked row i-1, so
                            // with only two rows checked the third pass gets an empty number.
                            // Outside pick-many mode, every pass reuses the one selected number.
                            for (i = j; i <= iCount; i++)
                            {
                                if (bNewForAll)
                                {
                                    if ((oDrDeletedNos != null) && (oDrDeletedNos.Length > 0) && (oDrDeletedNos.Length > (i - 1)))
                                        sDeletedNumber = oDrDeletedNos[i-1]["GEN_NO"].ToString();
                                    else
                                        sDeletedNumber = string.Empty;
                                }

                                dr = oDsUpdateFlag.Tables[0].NewRow();
                                dr["ID"] = i;
                                dr["SLNO"] = i;
                                // Builds, but does not run, the statement that clears IS_DELETED
                                // for this number under the deleted combo's template; the number
                                // text passes through CompileSQL first. Tables[1] gets the
                                // matching number row with ASSIGNED 0.
                                dr["QUERY"] = " UPDATE NGEN_NUMBER_DETAILS SET IS_DELETED=0 WHERE TEMPLATE_ID= " + iObjectId_Del.ToString() + " AND GEN_NO= N'" + oTools.CompileSQL(sDeletedNumber) + "'";
                                oDsUpdateFlag.Tables[0].Rows.Add(dr);
                                oDsUpdateFlag.Tables[0].AcceptChanges();

                                dr = oDsUpdateFlag.Tables[1].NewRow();
                                dr["ID"] = i;
                                dr["PROJECT_ID"] = iProjectId;
                                dr["TEMPLATE_ID"] = iObjectId_Del;
                                dr["GENERATED_NO"] = sDeletedNumber;
                                dr["ASSIGNED"] = 0;
                                oDsUpdateFlag.Tables[1].Rows.Add(dr);
                                oDsUpdateFlag.Tables[1].AcceptChanges();
                            }
                        }
                        else
                        {
                            // Single pick: one statement, with ID and SLNO both 1.
                            dr = oDsUpdateFlag.Tables[0].NewRow();
                            dr["ID"] = 1;
                            dr["SLNO"] = 1;
                            dr["QUERY"] = " UPDATE NGEN_NUMBER_DETAILS SET IS_DELETED=0 WHERE TEMPLATE_ID= " + iObjectId_Del.ToString() + " AND GEN_NO= N'" + oTools.CompileSQL(sDeletedNumber) + "'"; ;
                            oDsUpdateFlag.Tables[0].Rows.Add(dr);
                            oDsUpdateFlag.Tables[0].AcceptChanges();
                        }
                        // After the loop, this is the number from the final pass. If that pass
                        // found no checked row it is empty, and the check below then leaves
                        // DialogResult unset even though the form is hidden.
                        sGeneratedNo = sDeletedNumber;
                        iSel_TemplateId = iObjectId_Del;
                        oDsRevMapping = oDsSelectedBlks;
                        this.Hide();
                    }
                }
                // Only a branch that took a number hides the form. sGeneratedNo stays null on the
                // multi-document path, whose numbers travel in oDsUpdateFlag, so a hidden form
                // with it still null is also accepted; OK with nothing to take keeps it open.
                if (sGeneratedNo != string.Empty && !this.Visible)
                    DialogResult = DialogResult.OK;
            }
            catch (Exception Exe)
            {
                // Errors are shown; the form stays visible unless it was already hidden.
                MessageBox.Show(Exe.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Handles the Click event of the btnBookNos control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnBookNos_Click(object sender, EventArgs e)
        {
            // Opens the booking form modally, then selects tab index 1. Load removes the
            // booked-number tab, so index 1 is then the deleted-number tab; Load also hides this
            // button.
            NumberGenerator.frmBookNos oFrmBooknos = new NumberGenerator.frmBookNos();
            oFrmBooknos.StartPosition = FormStartPosition.CenterScreen;
            oFrmBooknos.ShowDialog();

            tbGenerate.SelectedIndex = 1;

        }

        /// <summary>
        /// Handles the Load event of the frmGenerateNumber control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void frmGenerateNumber_Load(object sender, EventArgs e)
        {
            int iRetval = -1;
            String sErr = string.Empty;
            try
            {
                //Set the Date format in the Grid
                riIDate.DisplayFormat.FormatString = "dd-MMM-yyyy";


                // Both date items share the dd-MMM-yyyy pattern that rpiDateNew_Leave also writes
                // back as text.
                rpiDateNew.DisplayFormat.FormatString = "dd-MMM-yyyy";
                rpiDateNew.EditFormat.FormatString = "dd-MMM-yyyy";
                rpiDateNew.EditMask = "dd-MMM-yyyy";



                // After this removal the tabs are new numbers (index 0) and deleted numbers (index
                // 1).
                tbGenerate.TabPages.Remove(tbbooknumbers); //temp remove Book Number tab
                btnBookNos.Visible = false;

                // The tab is chosen before any data loads.
                if (eActiveTab == NumberGen.ActiveTab.DeletedNumbers)
                {
                    tbGenerate.SelectedTab = tbDeletedNumbers;
                }
                // A -1 stops the setup. With an empty message, as when no query matched
                // sObjectType, the catch stays silent.
                iRetval = FillTemplates(ref sErr);
                if (iRetval == -1)
                    throw new Exception(sErr);
                if (sObjectType == "TEMPLATE")  // use this code for Generate Number through Cabinet
                {
                    if (oDsTemplates.Tables.Count > 0)
                    {
                        if (oDsTemplates.Tables[0].Rows.Count > 0)
                        {
                            string sModuleName = string.Empty;
                            // MODULE_ID is cast to the Nucleus_Objects enum and its name is shown;
                            // a value with no enum member shows as its number. The name
                            // Change_Note is shown with a space instead.
                            sModuleName = ((Nucleus_Objects)Convert.ToInt32(oDsTemplates.Tables[0].Rows[0]["MODULE_ID"].ToString())).ToString();

                            if (sModuleName == "Change_Note")
                            {
                                sModuleName = "Change Note";
                            }

                            txtModuleName.Text = sModuleName;
                            txtDel_ModuleName.Text = sModuleName;

                        }
                    }
                    // Links are loaded before blocks, because binding the block grid can focus an
                    // LOV row, which makes LoadValues read oDsDependentBlks.
                    FillDependentBlocks(iObjectId);
                    FillBlocks(iObjectId);
                    try
                    {
                        // The handler is detached so that selecting the only template does not
                        // reload what was just loaded. cboDel_Template's handler stays attached,
                        // so selecting its index 0 fills the deleted-number grid.
                        cboTemplate.SelectedIndexChanged -= new EventHandler(this.cboTemplate_SelectedIndexChanged);
                        cboTemplate.SelectedIndex = 0;
                        if (cboDel_Template.Items.Count > 0)
                        {
                            cboDel_Template.SelectedIndex = 0;
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        cboTemplate.SelectedIndexChanged += new EventHandler(this.cboTemplate_SelectedIndexChanged);
                    }

                    ShowPreview();

                    //If there are no AutoGenerate Blocks in the template and user tries to generate more Numbers, a message is shown
                    if (bMulDoc && iCount > 1)
                    {
                        // In multi-document mode with more than one document, the template must
                        // contain an AUTOGENERATE block. Without one, the user is told and the
                        // form cancels itself.
                        DataRow[] drAutoGenBlk = oDsSelectedBlks.Tables[0].Select("BLOCK_TYPE ='AUTOGENERATE'");
                        if (drAutoGenBlk.Length == 0)
                        {
                            MessageBox.Show(WMsg.MsgManager.GetMessage("M_2233"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            btnCancel_Click(sender, e);
                        }
                    }
                }
                else if (sObjectType == "MODULE")
                {
                    // Correspondence module: the template comes from the CORR_NUM_TEMPLATE
                    // setting. A value that does not parse leaves 0, and the module name is then
                    // shown from the enum.
                    if (iObjectId == (int)Nucleus_Objects.CORRESPONDENCE_SETUP)
                    {
                        txtModuleName.Text = "Correspondence";
                        txtDel_ModuleName.Text = "Correspondence";

                        string[] sarrConfigQuery = new string[1];
                        DataSet oDsConfig = new DataSet();
                        int iCorrTemplate = 0;

                        sarrConfigQuery[0] = "*, SELECT CORR_NUM_TEMPLATE FROM SYS_CONFIG";

                        if (oTools.GetData(oTools.Native, sarrConfigQuery, ref oDsConfig, ref sErr) == 1)
                        {
                            if (oDsConfig != null && oDsConfig.Tables.Count > 0 && oDsConfig.Tables[0].Rows.Count > 0)
                            {

                                Int32.TryParse(oDsConfig.Tables[0].Rows[0]["CORR_NUM_TEMPLATE"].ToString(), out iCorrTemplate);

                                if (iCorrTemplate > 0)
                                {
                                    // Links before blocks, for the same reason as in the TEMPLATE
                                    // branch.
                                    FillDependentBlocks(iCorrTemplate);
                                    FillBlocks(iCorrTemplate);


                                    // FillTemplates re-attaches cboTemplate's handler, so setting
                                    // SelectedValue next raises it. iObjectId still holds the
                                    // module id, so unless the two ids are equal, the handler
                                    // stores the template id in iObjectId and reloads blocks and
                                    // preview. This is how later generation gets a template id.
                                    if (FillTemplates((int)Nucleus_Objects.CORRESPONDENCE_SETUP, ref sErr) == 1)
                                    {
                                        cboTemplate.SelectedValue = iCorrTemplate;

                                        if (oDsDel_Templates != null && oDsDel_Templates.Tables.Count > 0 && oDsDel_Templates.Tables[0].Rows.Count > 0)
                                        {
                                            DataRow[] drDeletedNumTemplate = oDsDel_Templates.Tables[0].Select("TEMPLATE_ID=" + iCorrTemplate.ToString());
                                            if (drDeletedNumTemplate.Length != 0)
                                            {
                                                // Selected only if that template has deleted
                                                // numbers. This raises the deleted combo's handler,
                                                // which fills its grid.
                                                cboDel_Template.SelectedValue = iCorrTemplate;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        cboTemplate.SelectedIndex = 0;
                                        if (cboDel_Template.Items.Count > 0)
                                        {
                                            cboDel_Template.SelectedIndex = 0;
                                        }
                                    }

                                }
                                else
                                {
                                    txtModuleName.Text = ((Nucleus_Objects)iObjectId).ToString();
                                    txtDel_ModuleName.Text = ((Nucleus_Objects)iObjectId).ToString();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Other modules: nothing is preselected. Picking a template in the combo
                        // loads its blocks through the handler.
                        txtModuleName.Text = ((Nucleus_Objects)iObjectId).ToString();
                        txtDel_ModuleName.Text = ((Nucleus_Objects)iObjectId).ToString();
                    }
                }
                else if (sObjectType == "CAN_CHANGE_TEMPLATE")
                {
                    // Same start as TEMPLATE, then the combo is refilled with every template of
                    // the module so the user can switch.
                    if (oDsTemplates.Tables.Count > 0)
                    {
                        if (oDsTemplates.Tables[0].Rows.Count > 0)
                        {
                            txtModuleName.Text = ((Nucleus_Objects)Convert.ToInt32(oDsTemplates.Tables[0].Rows[0]["MODULE_ID"].ToString())).ToString();
                            txtDel_ModuleName.Text = ((Nucleus_Objects)Convert.ToInt32(oDsTemplates.Tables[0].Rows[0]["MODULE_ID"].ToString())).ToString();
                            if (txtModuleName.Text == "Change_Note")
                            {
                                txtModuleName.Text = "Change Note";
                                txtDel_ModuleName.Text = "Change Note";
                            }
                        }
                    }
                    FillDependentBlocks(iObjectId);
                    FillBlocks(iObjectId);
                    try
                    {
                        // Detached here, but each FillTemplates call below re-attaches it, so the
                        // SelectedValue assignments raise the handler. It returns at once because
                        // iObjectId already equals the selected id.
                        cboTemplate.SelectedIndexChanged -= new EventHandler(this.cboTemplate_SelectedIndexChanged);
                        if (Convert.ToInt32(oDsTemplates.Tables[0].Rows[0]["MODULE_ID"].ToString()) == (int)Nucleus_Objects.PRJ_PLN_PROJECT)
                        {
                            // For this module the list is refilled with module id 0.
                            if (FillTemplates(0, ref sErr) == 1)
                            {
                                cboTemplate.SelectedValue = iObjectId;
                                if (oDsDel_Templates != null && oDsDel_Templates.Tables.Count > 0 && oDsDel_Templates.Tables[0].Rows.Count > 0)
                                {
                                    DataRow[] drinfo = oDsDel_Templates.Tables[0].Select("TEMPLATE_ID=" + iObjectId.ToString());
                                    if (drinfo.Length != 0)
                                    {
                                        cboDel_Template.SelectedValue = iObjectId;
                                    }
                                }
                            }
                            else
                            {
                                cboTemplate.SelectedIndex = 0;
                                if (cboDel_Template.Items.Count > 0)
                                {
                                    cboDel_Template.SelectedIndex = 0;
                                }
                            }
                        }
                        else if (Convert.ToInt32(oDsTemplates.Tables[0].Rows[0]["MODULE_ID"].ToString()) == (int)Nucleus_Objects.CORRESPONDENCE_SETUP)
                        {
                            if (FillTemplates((int)Nucleus_Objects.CORRESPONDENCE_SETUP, ref sErr) == 1)
                            {
                                cboTemplate.SelectedValue = iObjectId;
                                if (oDsDel_Templates != null && oDsDel_Templates.Tables.Count > 0 && oDsDel_Templates.Tables[0].Rows.Count > 0)
                                {
                                    DataRow[] drinfo = oDsDel_Templates.Tables[0].Select("TEMPLATE_ID=" + iObjectId.ToString());
                                    if (drinfo.Length != 0)
                                    {
                                        cboDel_Template.SelectedValue = iObjectId;
                                    }
                                }
                            }
                            else
                            {
                                cboTemplate.SelectedIndex = 0;
                                if (cboDel_Template.Items.Count > 0)
                                {
                                    cboDel_Template.SelectedIndex = 0;
                                }
                            }
                        }
                        else if (Convert.ToInt32(oDsTemplates.Tables[0].Rows[0]["MODULE_ID"].ToString()) == (int)Nucleus_Objects.DOCUMENTS_SETUP)
                        {
                            if (FillTemplates((int)Nucleus_Objects.DOCUMENTS_SETUP, ref sErr) == 1)
                            {
                                cboTemplate.SelectedValue = iObjectId;
                                if (oDsDel_Templates != null && oDsDel_Templates.Tables.Count > 0 && oDsDel_Templates.Tables[0].Rows.Count > 0)
                                {
                                    DataRow[] drinfo = oDsDel_Templates.Tables[0].Select("TEMPLATE_ID=" + iObjectId.ToString());
                                    if (drinfo.Length != 0)
                                    {
                                        cboDel_Template.SelectedValue = iObjectId;
                                    }
                                }
                            }
                            else
                            {
                                cboTemplate.SelectedIndex = 0;
                                if (cboDel_Template.Items.Count > 0)
                                {
                                    cboDel_Template.SelectedIndex = 0;
                                }
                            }
                        }
                        else
                        {
                            // Other modules keep the single-template list and select its one
                            // entry.
                            cboTemplate.SelectedIndex = 0;
                            if (cboDel_Template.Items.Count > 0)
                            {
                                cboDel_Template.SelectedIndex = 0;
                            }
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        cboTemplate.SelectedIndexChanged += new EventHandler(this.cboTemplate_SelectedIndexChanged);
                    }
                    ShowPreview();

                    // Same AUTOGENERATE check as in the TEMPLATE branch.
                    if (bMulDoc && iCount > 1)
                    {
                        DataRow[] drAutoGenBlk = oDsSelectedBlks.Tables[0].Select("BLOCK_TYPE ='AUTOGENERATE'");
                        if (drAutoGenBlk.Length == 0)
                        {
                            MessageBox.Show(WMsg.MsgManager.GetMessage("M_2233"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            btnCancel_Click(sender, e);
                        }
                    }
                    
                }
                // Hands the form to CWEIManager with the assembly's module name and the form name;
                // its return code is not acted on.
                Shared.CWEIManager oobjValidationMaster = new CWEIManager(ref oTools);
                object oFrm;
                oFrm = this;
                if (oobjValidationMaster.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref oFrm, ref sErr) != 1)
                {
                }

            }
            catch (Exception Exe)
            {
                // Empty messages, such as the one from a FillTemplates call that matched no query,
                // are not shown.
                if (Exe.Message != "")
                    MessageBox.Show(Exe.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cboTemplate control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cboTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataRow foundTemplate = null;
            DataSet oDsClone = new DataSet();
            NumberGen oobjNumberGen = new NumberGen(ref oTools);
            try
            {
                // Reacts to a template pick. A null or blank value, or a re-pick of the current
                // template, is ignored. Otherwise it switches iObjectId, offers the deleted-number
                // tab when the template has some, reloads links, blocks and preview, and sets up
                // the editor for the selected block. All errors are swallowed.
                if (cboTemplate.SelectedValue != null && cboTemplate.SelectedValue.ToString().Trim() != "")
                {
                    if (iObjectId == Convert.ToInt32(cboTemplate.SelectedValue.ToString()))
                        return;
                    ((DevExpress.XtraGrid.Views.Grid.GridView)(gvSelectedBlks)).ActiveFilter.Clear();
                    if (iObjectId == Convert.ToInt32(cboTemplate.SelectedValue.ToString()))
                        return;
                    // From here on, requests use the newly picked template.
                    iObjectId = Convert.ToInt32(cboTemplate.SelectedValue.ToString());
                    if (oobjNumberGen.HasDeletedNumbers(iObjectId))
                    {
                        bool bIsRemember = false;
                        // A return of 1 with bIsRemember set moves to the deleted-number tab.
                        // Selecting the template in cboDel_Template raises its handler, which
                        // fills that grid.
                        if (oobjNumberGen.ShowRememberMessage(false, Shared.Enumerators.MessagesDialog.MessageType.YesNoCancel, iObjectId, ref bIsRemember) == 1)
                        {
                            if (bIsRemember)
                            {
                                eActiveTab = NumberGen.ActiveTab.DeletedNumbers;
                                cboDel_Template.SelectedValue = iObjectId;
                                tbGenerate.SelectedTab = tbDeletedNumbers;
                            }
                        }
                    }
                    // Links before blocks, as in Load, then the preview for the new template's
                    // prefilled values.
                    FillDependentBlocks(iObjectId);
                    FillBlocks(iObjectId);
                    ShowPreview();
                    int[] selRows = new int[gvSelectedBlks.SelectedRowsCount];
                    
                    // Takes the first selected row of the rebound grid. With no row selected,
                    // selRows is empty, the index throws into the empty catch, and no editor setup
                    // happens.
                    selRows = gvSelectedBlks.GetSelectedRows();
                    DataRow drTemp = (gvSelectedBlks.GetDataRow(selRows[0]));
                    foundTemplate = oDsSelectedBlks.Tables[0].Rows.Find(Convert.ToInt32(drTemp["BLOCK_ID"].ToString()));

                }
                if (foundTemplate != null)
                {
                    // One-row copy of the block, for LoadValues.
                    oDsClone = oDsSelectedBlks.Clone();
                    if (oDsClone == null)
                        return;
                    if (oDsClone.Tables.Count == 0)
                        return;
                    oDsClone.Tables[0].ImportRow(foundTemplate);
                    oDsClone.Tables[0].AcceptChanges();

                    LoadValues(foundTemplate, oDsClone);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Handles the SelectedIndexChanged event of the cboDel_Template control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cboDel_Template_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sErr = string.Empty;
            try
            {
                if (cboDel_Template.SelectedValue != null && cboDel_Template.SelectedValue.ToString().Trim() != "")
                {
                    // Blank values are skipped, and a non-numeric value throws and is logged. A
                    // zero or negative id leaves the grid untouched.
                    iObjectId_Del = Convert.ToInt32(cboDel_Template.SelectedValue.ToString());
                    if (iObjectId_Del > 0)
                    {
                        if (FillDeletedNumbers(iObjectId_Del, ref sErr) != 1)
                        {
                            // The failure text is appended to the message. It is empty when
                            // FillDeletedNumbers hit an exception, since that is only logged.
                            MessageBox.Show(WMsg.MsgManager.GetMessage("M_1339") + sErr);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "cboDel_Template_SelectedIndexChanged", this.Name, "NumberGenerator");
                }
                catch { }
            }
        }
        /// <summary>
        /// Handles the Click event of the btnSearch control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            string sSearchString = string.Empty;
            string sFilterBy = string.Empty;
            try
            {
                // Filtering happens only when the status combo reads NUMBER, in any case: the
                // trimmed, upper-cased text becomes a prefix match on GEN_NO. Example: ' ab12 '
                // gives GEN_NO LIKE 'AB12%'. Any other status leaves the filter as it is; with no
                // text and no status, the filter is cleared.
                if (tsbCmbLookFor.Text.Trim().Length > 0 || tsbCmbStatus.SelectedIndex != -1)
                {
                    sSearchString = tsbCmbLookFor.Text.ToString().Trim().ToUpper();
                    if (tsbCmbStatus.Text.ToUpper().Equals("NUMBER"))
                    {
                        sFilterBy = "GEN_NO";
                    }
                    if (sFilterBy.Trim() != "")
                    {
                        try
                        {
                            // The text passes through CompileSQL first. An invalid filter
                            // expression throws and is reported with a warning.
                            oDsDeletedNumbers.Tables[0].DefaultView.RowFilter = sFilterBy + " LIKE '" + oTools.CompileSQL(sSearchString) + "%'";
                        }
                        catch
                        {
                            MessageBox.Show(WMsg.MsgManager.GetMessage("M_2406"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                else
                {
                    oDsDeletedNumbers.Tables[0].DefaultView.RowFilter = "";
                }
            }
            catch (Exception Exe)
            {
                try
                {
                    // Other errors, such as no deleted numbers loaded yet, are logged only.
                    oTools.ErrorLog(Exe.ToString(), Exe.Message, "btnSearch_Click", this.Name, "NumberGenerator");
                }
                catch { }
            }
        }
        /// <summary>
        /// Handles the Click event of the tsmRefresh control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsmRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears both search inputs and the row filter, bringing back every deleted
                // number.
                tsbCmbLookFor.Text = "";
                tsbCmbStatus.SelectedIndex = -1;
                oDsDeletedNumbers.Tables[0].DefaultView.RowFilter = "";
            }
            catch (Exception Exe)
            {
                try
                {
                    oTools.ErrorLog(Exe.ToString(), Exe.Message, "tsmRefresh_Click", this.Name, "NumberGenerator");
                }
                catch { }
            }
        }
        /// <summary>
        /// Handles the Click event of the tsbHelp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsbHelp_Click(object sender, EventArgs e)
        {
            oTools.ShowHelp_Event();
        }

        /// <summary>
        /// Handles the FocusedRowChanged event of the gvSelectedBlks control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs"/> instance containing the event data.</param>
        private void gvSelectedBlks_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            DataRow foundTemplate = null;
            DataSet oDsClone = new DataSet();
            try
            {
                // Date formats are reset on each focus change, before the editor for the newly
                // focused block is chosen.
                riIDate.DisplayFormat.FormatString = "dd-MMM-yyyy";
                riIDate.EditFormat.FormatString = "dd-MMM-yyyy";
                riIDate.EditMask = "dd-MMM-yyyy";
                riIDate.ReadOnly = false;
                rpiDateNew.DisplayFormat.FormatString = "dd-MMM-yyyy";
                rpiDateNew.EditFormat.FormatString = "dd-MMM-yyyy";
                rpiDateNew.EditMask = "dd-MMM-yyyy";
                int[] selRows = new int[gvSelectedBlks.SelectedRowsCount];
                // Reads the first selected row, which with single-row selection is the newly
                // focused one. The row is found again by BLOCK_ID in oDsSelectedBlks and passed to
                // LoadValues with a one-row copy. Errors, such as no selected row, are swallowed.
                selRows = gvSelectedBlks.GetSelectedRows();
                DataRow drTemp = (gvSelectedBlks.GetDataRow(selRows[0]));
                foundTemplate = oDsSelectedBlks.Tables[0].Rows.Find(Convert.ToInt32(drTemp["BLOCK_ID"].ToString()));
                if (foundTemplate != null)
                {
                    oDsClone = oDsSelectedBlks.Clone();
                    if (oDsClone == null)
                        return;
                    if (oDsClone.Tables.Count == 0)
                        return;
                    oDsClone.Tables[0].ImportRow(foundTemplate);
                    oDsClone.Tables[0].AcceptChanges();

                    LoadValues(foundTemplate, oDsClone);
                }
            }
            catch (Exception)
            {
            }
        }

        private void riIComboBox_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Fills the focused block's value from its button. MANUAL and WRENCH open a picker; an
            // independent LOV opens a list, and an independent AUTOGENERATE asks for the next
            // number. A dependent LOV or AUTOGENERATE first requires values in the blocks it
            // depends on and sends them along. The finally refreshes preview and grid on every
            // exit, including the early returns.
            DataRow drTemplate = null;
            NumberGen oobjNumberGen = new NumberGen(ref oTools);
            DataSet oDsClone = new DataSet();
            DataSet oDsDepClone = new DataSet();
            DataRow foundTemplate = null;
            int iRetVal = -1;
            String sValue = String.Empty;
            string sErr = string.Empty;
            cNumberGenerator oobjNumberGen1 = null;
            DataSet oDsInput = null;
            int iAutoNumberBlockId = -1;
            try
            {
                // Only the first button of the editor is handled.
                if (e.Button.Index == 0)
                {
                    int[] selRows = new int[gvSelectedBlks.SelectedRowsCount];
                    selRows = gvSelectedBlks.GetSelectedRows();
                    DataRow drTemp = (gvSelectedBlks.GetDataRow(selRows[0]));
                    // The grid row is resolved back to the table row by BLOCK_ID, so the value is
                    // written into oDsSelectedBlks itself.
                    drTemplate = oDsSelectedBlks.Tables[0].Rows.Find(Convert.ToInt32(drTemp["BLOCK_ID"].ToString()));

                    if (drTemplate != null)
                    {
                        oDsClone = oDsSelectedBlks.Clone();
                        if (oDsClone == null || oDsClone.Tables.Count == 0)
                            return;

                        oDsClone.Tables[0].ImportRow(drTemplate);
                        oDsClone.Tables[0].AcceptChanges();
                        if (drTemplate["BLOCK_TYPE"].ToString().ToUpper() == "MANUAL")
                        {
                            // An empty choice keeps the old value. Otherwise both the table and
                            // the editor's own text are set, so the grid shows the value at once.
                            iRetVal = oobjNumberGen.SelectManualEntry(ref oDsClone, ref sValue, ref sErr);
                            if (iRetVal == -1)
                                throw new Exception(sErr);
                            if (sValue != "")
                            {
                                drTemplate["BLK_NEW_VALUE"] = sValue;
                                oDsSelectedBlks.Tables[0].AcceptChanges();
                                if (sender != null)
                                    ((DevExpress.XtraEditors.ButtonEdit)(sender)).Text = sValue;
                            }
                            return;
                        }
                        else if (drTemplate["BLOCK_TYPE"].ToString().ToUpper() == "WRENCH")
                        {
                            // IS_INDEPENDENT 1 opens the picker on the block alone; 0 also passes
                            // the blocks it depends on.
                            if (Convert.ToInt32(drTemplate["IS_INDEPENDENT"].ToString()) == 1)
                            {
                                iRetVal = oobjNumberGen.SelectWrenchValues(ref oDsClone, ref sValue, ref sErr);
                            }
                            else if (Convert.ToInt32(drTemplate["IS_INDEPENDENT"].ToString()) == 0)
                            {
                                oDsDepClone = oDsSelectedBlks.Clone();
                                if (oDsDepClone == null)
                                    return;
                                if (oDsDepClone.Tables.Count == 0)
                                    return;
                                // Each link row names a block that must have a value first, and
                                // empty ones are gathered by POSITION. Example: empty dependencies
                                // at positions 1 and 3 filter the grid to those two rows, and no
                                // picker opens.
                                DataRow[] selRow = oDsDependentBlks.Tables[0].Select("BLOCK_ID=" + Convert.ToInt32(drTemplate["BLOCK_ID"].ToString()).ToString());
                                foundTemplate = null;
                                bool bIsValueExists = true;
                                string sSelectionString = string.Empty;
                                foreach (DataRow drTemp1 in selRow)
                                {

                                    foundTemplate = oDsSelectedBlks.Tables[0].Rows.Find(Convert.ToInt32(drTemp1["DEPENDENT_BLOCK_ID"].ToString()));
                                    if (foundTemplate != null)
                                    {
                                        if (foundTemplate["BLK_NEW_VALUE"].ToString() == "")
                                        {
                                            bIsValueExists = false;
                                            if (sSelectionString.Length < 1)
                                                sSelectionString = "POSITION = '" + drTemp1["POSITION"].ToString() + "'";
                                            else
                                                sSelectionString = sSelectionString + " OR POSITION = '" + drTemp1["POSITION"].ToString() + "'";

                                        }
                                        oDsDepClone.Tables[0].ImportRow(foundTemplate);
                                        oDsDepClone.Tables[0].AcceptChanges();
                                    }
                                }
                                //Connected independent blocks must have values before the dependent block is selected
                                if ((bIsValueExists == false) && sSelectionString.Length > 0)
                                {
                                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_3054"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    ((DevExpress.XtraGrid.Views.Base.ColumnView)(gvSelectedBlks)).ActiveFilter.Clear();
                                    ((DevExpress.XtraGrid.Views.Base.ColumnView)(gvSelectedBlks)).ActiveFilter.Add(((DevExpress.XtraGrid.Views.Base.ColumnView)(gvSelectedBlks)).Columns["POSITION"],
                                               new DevExpress.XtraGrid.Columns.ColumnFilterInfo(sSelectionString, "Value = ''"));
                                    return;
                                }
                                iRetVal = oobjNumberGen.SelectWrenchValues(ref oDsClone, ref oDsDepClone, ref sValue, ref sErr);
                            }
                            // An iRetVal of -1, which includes an IS_INDEPENDENT value other than
                            // 0 or 1, throws with whatever sErr holds.
                            if (iRetVal == -1)
                                throw new Exception(sErr);
                            if (sValue != "")
                            {
                                drTemplate["BLK_NEW_VALUE"] = sValue;
                                oDsSelectedBlks.Tables[0].AcceptChanges();
                                if (sender != null)
                                {
                                    ((DevExpress.XtraEditors.ButtonEdit)(sender)).Text = sValue;
                                }
                            }
                            return;
                        }
                        
                        // MANUAL and WRENCH are already handled at this point. An independent
                        // block of a type other than LOV or AUTOGENERATE does nothing here.
                        if (Convert.ToInt32(drTemplate["IS_INDEPENDENT"].ToString()) == 1)
                        {
                            if (drTemplate["BLOCK_TYPE"].ToString().ToUpper() == "LOV")
                            {
                                iRetVal = oobjNumberGen.SelectIndependentLOV(ref oDsClone, ref sValue, ref sErr);
                                if (iRetVal == -1)
                                    throw new Exception(sErr);
                                if (sValue.ToString() != "")
                                {
                                    drTemplate["BLK_NEW_VALUE"] = sValue;
                                    oDsSelectedBlks.Tables[0].AcceptChanges();
                                    if (sender != null)
                                        ((DevExpress.XtraEditors.ButtonEdit)(sender)).Text = sValue;
                                }
                                // After a pick, LoadValues refreshes the list for this LOV.
                                LoadValues(drTemplate, oDsClone);
                                return;
                            }
                            else if (drTemplate["BLOCK_TYPE"].ToString().ToUpper() == "AUTOGENERATE")
                            {
                                // Independent auto number: INPUT_MAIN names the template and
                                // block, the NextNumberInfo rows are added as dependent details,
                                // and GetNextAutoNumber returns the number in INPUT_MAIN's GEN_NO.
                                oobjNumberGen1 = new cNumberGenerator(ref oTools);
                                /*retrieve step 1: Create schema*/
                                if (oobjNumberGen1.GetSchemaNextAutoNumber(ref oDsInput, ref sErr) != ReturnCode_Nucleus.Success)
                                {
                                    throw new Exception(sErr);
                                }

                                /*retrieve step 2: Create input main table and fill row with data*/
                                DataRow oDrDetails = oDsInput.Tables["INPUT_MAIN"].NewRow();
                                oDrDetails["PROCESS_ID"] = 1;
                                oDrDetails["TEMPLATE_ID"] = iObjectId;
                                oDrDetails["BLOCK_ID"] = Convert.ToInt32(drTemplate["BLOCK_ID"].ToString());
                                iAutoNumberBlockId = Convert.ToInt32(drTemplate["BLOCK_ID"].ToString());
                                oDsInput.Tables["INPUT_MAIN"].Rows.Add(oDrDetails);
                                oDsInput.AcceptChanges();
                                if (oDsNextNumberInfo != null && oDsNextNumberInfo.Tables.Count > 0 && oDsNextNumberInfo.Tables[0].Rows.Count > 0)
                                {
                                    for (int iCnt = 0; iCnt < oDsNextNumberInfo.Tables[0].Rows.Count; iCnt++)
                                    {
                                        oDrDetails = oDsInput.Tables["INPUT_DEPENDENT_DETAILS"].NewRow();
                                        oDrDetails["PROCESS_ID"] = 1;
                                        oDrDetails["BLOCK_ID"] = iAutoNumberBlockId;
                                        oDrDetails["ORDER_ID"] = oTools.ConvertToInt(oDsNextNumberInfo.Tables[0].Rows[iCnt]["ORDER_ID"].ToString());
                                        oDrDetails["TRANS_TYPE_CODE"] = oDsNextNumberInfo.Tables[0].Rows[iCnt]["TRANS_TYPE_CODE"].ToString();
                                        oDsInput.Tables["INPUT_DEPENDENT_DETAILS"].Rows.Add(oDrDetails);
                                        oDsInput.AcceptChanges();
                                  
                                    }
                                }

                                // The two branches differ only in the counter argument, as in
                                // SelectGeneratedNumber.
                                if (iNumCounter > 0)
                                {
                                    /*retrieve step 3: Retreive Column Details*/
                                    if (oobjNumberGen1.GetNextAutoNumber(ref oDsInput, ref sErr, iNumCounter) != ReturnCode_Nucleus.Success)
                                    {
                                        throw new Exception(sErr);
                                    }
                                    sValue = oDsInput.Tables["INPUT_MAIN"].Rows[0]["GEN_NO"].ToString();
                                }
                                else
                                {
                                    /*retrieve step 3: Retreive Column Details*/
                                    if (oobjNumberGen1.GetNextAutoNumber(ref oDsInput, ref sErr, 0) != ReturnCode_Nucleus.Success)
                                    {
                                        throw new Exception(sErr);
                                    }
                                    sValue = oDsInput.Tables["INPUT_MAIN"].Rows[0]["GEN_NO"].ToString();
                                }

                                // The returned GEN_NO is written without any check for emptiness.
                                drTemplate["BLK_NEW_VALUE"] = sValue;
                                oDsSelectedBlks.Tables[0].AcceptChanges();
                                if (sender != null)
                                    ((DevExpress.XtraEditors.ButtonEdit)(sender)).Text = sValue;

                                return;
                            }
                        }
                        else
                        {
                            // Dependent block: the request also carries every dependency's current
                            // value, with DATE values reformatted as on the single generation
                            // path.
                            oDsDepClone = oDsSelectedBlks.Clone();
                            if (oDsDepClone == null)
                                return;
                            if (oDsDepClone.Tables.Count == 0)
                                return;
                            oobjNumberGen1 = new cNumberGenerator(ref oTools);
                            /*retrieve step 1: Create schema*/
                            if (oobjNumberGen1.GetSchemaNextAutoNumber(ref oDsInput, ref sErr) != ReturnCode_Nucleus.Success)
                            {
                                throw new Exception(sErr);
                            }

                            /*retrieve step 2: Create input main table and fill row with data*/
                            DataRow oDrDetails = oDsInput.Tables["INPUT_MAIN"].NewRow();
                            oDrDetails["PROCESS_ID"] = 1;
                            oDrDetails["TEMPLATE_ID"] = iObjectId;
                            oDrDetails["BLOCK_ID"] = Convert.ToInt32(drTemplate["BLOCK_ID"].ToString());
                            oDsInput.Tables["INPUT_MAIN"].Rows.Add(oDrDetails);
                            oDsInput.AcceptChanges();

                            DataRow[] selRow = oDsDependentBlks.Tables[0].Select("BLOCK_ID=" + Convert.ToInt32(drTemplate["BLOCK_ID"].ToString()).ToString());
                            foundTemplate = null;
                            bool bIsValueExists = true;
                            string sSelectionString = string.Empty;
                            iAutoNumberBlockId = Convert.ToInt32(drTemplate["BLOCK_ID"].ToString());
                            foreach (DataRow drTemp1 in selRow)
                            {

                                foundTemplate = oDsSelectedBlks.Tables[0].Rows.Find(Convert.ToInt32(drTemp1["DEPENDENT_BLOCK_ID"].ToString()));
                                if (foundTemplate != null)
                                {
                                    // Here missing dependency values are gathered by BLOCK_ID, not
                                    // POSITION. Example: empty blocks 7 and 9 give BLOCK_ID = '7'
                                    // OR BLOCK_ID = '9'.
                                    if (foundTemplate["BLK_NEW_VALUE"].ToString() == "")
                                    {
                                        bIsValueExists = false;
                                        if (sSelectionString.Length < 1)
                                            sSelectionString = "BLOCK_ID = '" + foundTemplate["BLOCK_ID"].ToString() + "'";
                                        else
                                            sSelectionString = sSelectionString + " OR BLOCK_ID = '" + foundTemplate["BLOCK_ID"].ToString() + "'";

                                    }
                                  
                                    oDsDepClone.Tables[0].ImportRow(foundTemplate);
                                    oDsDepClone.Tables[0].AcceptChanges();

                                    oDrDetails = oDsInput.Tables["INPUT_BLOCK_DETAILS"].NewRow();
                                    oDrDetails["PROCESS_ID"] = 1;
                                    oDrDetails["BLOCK_ID"] = Convert.ToInt32(drTemp1["DEPENDENT_BLOCK_ID"].ToString());
                                    if (foundTemplate["BLOCK_TYPE"].ToString().ToUpper() == "DATE")
                                    {
                                        if (foundTemplate["BLK_NEW_VALUE"].ToString().Length > 0)
                                        {
                                            NumberGen oobjNumberGenTemp = new NumberGen(ref oTools);
                                            string sSdateFormat = foundTemplate["DATE_FORMAT"].ToString();

                                            // Same two-digit-month text as the single path;
                                            // DATE_FORMAT is applied next.
                                            string sDatetimeIn = Convert.ToDateTime(foundTemplate["BLK_NEW_VALUE"].ToString()).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                            //Retreiving the paticular formated date
                                            oobjNumberGenTemp.GetFormattedDate(ref sDatetimeIn, sSdateFormat, ref sErr);
                                            oDrDetails["BLOCK_VALUE"] = sDatetimeIn;
                                        }
                                    }
                                    else
                                    {
                                        oDrDetails["BLOCK_VALUE"] = foundTemplate["BLK_NEW_VALUE"].ToString();
                                    }
                                    oDsInput.Tables["INPUT_BLOCK_DETAILS"].Rows.Add(oDrDetails);
                                    oDsInput.AcceptChanges();

                                }
                            }

                            if (oDsNextNumberInfo != null && oDsNextNumberInfo.Tables.Count > 0 && oDsNextNumberInfo.Tables[0].Rows.Count > 0)
                            {
                                for (int iCnt = 0; iCnt < oDsNextNumberInfo.Tables[0].Rows.Count; iCnt++)
                                {
                                    oDrDetails = oDsInput.Tables["INPUT_DEPENDENT_DETAILS"].NewRow();
                                    oDrDetails["PROCESS_ID"] = 1;
                                    oDrDetails["BLOCK_ID"] = iAutoNumberBlockId;
                                    oDrDetails["ORDER_ID"] = oTools.ConvertToInt(oDsNextNumberInfo.Tables[0].Rows[iCnt]["ORDER_ID"].ToString());
                                    oDrDetails["TRANS_TYPE_CODE"] = oDsNextNumberInfo.Tables[0].Rows[iCnt]["TRANS_TYPE_CODE"].ToString();
                                    oDsInput.Tables["INPUT_DEPENDENT_DETAILS"].Rows.Add(oDrDetails);
                                    oDsInput.AcceptChanges();
                                }
                            }

                            // Checked only after the request is built. With a dependency still
                            // empty, nothing is sent and the grid is filtered to the empty blocks.
                            if ((bIsValueExists == false) && sSelectionString.Length > 0)
                            {
                                MessageBox.Show(WMsg.MsgManager.GetMessage("M_3054"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                ((DevExpress.XtraGrid.Views.Base.ColumnView)(gvSelectedBlks)).ActiveFilter.Clear();
                                ((DevExpress.XtraGrid.Views.Base.ColumnView)(gvSelectedBlks)).ActiveFilter.Add(((DevExpress.XtraGrid.Views.Base.ColumnView)(gvSelectedBlks)).Columns["BLOCK_ID"],
                                           new DevExpress.XtraGrid.Columns.ColumnFilterInfo(sSelectionString, "Value = ''"));
                                return;
                            }

                            
                            if (drTemplate["BLOCK_TYPE"].ToString().ToUpper() == "LOV")
                            {
                                iRetVal = oobjNumberGen.SelectDependentLOV(ref oDsClone, ref  oDsDepClone, ref sValue, ref sErr);
                                if (iRetVal == -1)
                                    throw new Exception(sErr);
                                // Unlike the independent LOV path, the value is written even when
                                // the pick comes back empty, which clears the block.
                                drTemplate["BLK_NEW_VALUE"] = sValue;
                                oDsSelectedBlks.Tables[0].AcceptChanges();
                                if (sender != null)
                                    ((DevExpress.XtraEditors.ButtonEdit)(sender)).Text = sValue;
                                LoadValues(drTemplate, oDsClone);
                                return;
                            }
                            else if (drTemplate["BLOCK_TYPE"].ToString().ToUpper() == "AUTOGENERATE")
                            {
                                // Same counter rule as in the independent case; the request
                                // already holds the dependency values.
                                if (iNumCounter > 0)
                                {
                                    /*retrieve step 3: Retreive Column Details*/
                                    if (oobjNumberGen1.GetNextAutoNumber(ref oDsInput, ref sErr, iNumCounter) != ReturnCode_Nucleus.Success)
                                    {
                                        throw new Exception(sErr);
                                    }
                                    sValue = oDsInput.Tables["INPUT_MAIN"].Rows[0]["GEN_NO"].ToString();
                                }
                                else
                                {
                                    /*retrieve step 3: Retreive Column Details*/
                                    if (oobjNumberGen1.GetNextAutoNumber(ref oDsInput, ref sErr, 0) != ReturnCode_Nucleus.Success)
                                    {
                                        throw new Exception(sErr);
                                    }
                                    sValue = oDsInput.Tables["INPUT_MAIN"].Rows[0]["GEN_NO"].ToString();
                                }
                                drTemplate["BLK_NEW_VALUE"] = sValue;
                                oDsSelectedBlks.Tables[0].AcceptChanges();
                                if (sender != null)
                                    ((DevExpress.XtraEditors.ButtonEdit)(sender)).Text = sValue;
                                return;
                            }


                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                ShowPreview();
                grdctrlSelectedBlks.RefreshDataSource();
            }
        }

        /// <summary>
        /// Generates this instance.
        /// </summary>
        private void Generate()
        {
            cNumberGenerator oobjNumberGen = null;
            DataSet oDsInput = null;
            DataSet oDsAutoNumber = null;
            DataRow oDrDetails = null;
            string sErr = string.Empty;
            string sAutoNumber = string.Empty;
            DataRow[] drArrTemplate = null;

            try
            {
                // Builds a next-auto-number request for iObjectId with the NextNumberInfo rows,
                // which here carry no BLOCK_ID, and reads GEN_NO into a local. Every error is
                // swallowed.
                oobjNumberGen = new cNumberGenerator(ref oTools);
                /*retrieve step 1: Create schema*/
                if (oobjNumberGen.GetSchemaNextAutoNumber(ref oDsInput, ref sErr) != ReturnCode_Nucleus.Success)
                {
                    throw new Exception(sErr);
                }

                /*retrieve step 2: Create input main table and fill row with data*/
                oDrDetails = oDsInput.Tables["INPUT_MAIN"].NewRow();
                oDrDetails["PROCESS_ID"] = 1;
                oDrDetails["TEMPLATE_ID"] = iObjectId;
                oDsInput.Tables["INPUT_MAIN"].Rows.Add(oDrDetails);
                oDsInput.AcceptChanges();
                if (oDsNextNumberInfo != null && oDsNextNumberInfo.Tables.Count > 0 && oDsNextNumberInfo.Tables[0].Rows.Count > 0)
                {
                    for (int iCnt = 0; iCnt < oDsNextNumberInfo.Tables[0].Rows.Count; iCnt++)
                    {
                        oDrDetails = oDsInput.Tables["INPUT_DEPENDENT_DETAILS"].NewRow();
                        oDrDetails["PROCESS_ID"] = 1;
                        oDrDetails["ORDER_ID"] = oTools.ConvertToInt(oDsNextNumberInfo.Tables[0].Rows[iCnt]["ORDER_ID"].ToString());
                        oDrDetails["TRANS_TYPE_CODE"] = oDsNextNumberInfo.Tables[0].Rows[iCnt]["TRANS_TYPE_CODE"].ToString();
                        oDsInput.Tables["INPUT_DEPENDENT_DETAILS"].Rows.Add(oDrDetails);
                        oDsInput.AcceptChanges();
                  
                    }
                }
                if (iNumCounter > 0)
                {
                    /*retrieve step 3: Retreive Column Details*/
                    if (oobjNumberGen.GetNextAutoNumber(ref oDsInput, ref sErr, iNumCounter) != ReturnCode_Nucleus.Success)
                    {
                        throw new Exception(sErr);
                    }
                    sAutoNumber = oDsInput.Tables["INPUT_MAIN"].Rows[0]["GEN_NO"].ToString();
                }
                else
                {
                    /*retrieve step 3: Retreive Column Details*/
                    if (oobjNumberGen.GetNextAutoNumber(ref oDsInput, ref sErr, 0) != ReturnCode_Nucleus.Success)
                    {
                        throw new Exception(sErr);
                    }
                    sAutoNumber = oDsInput.Tables["INPUT_MAIN"].Rows[0]["GEN_NO"].ToString();
                }
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// Handles the QueryPopUp event of the riIComboBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void riIComboBox_QueryPopUp(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Handles the Validating event of the riIComboBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void riIComboBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Only a combo with list items is checked; LoadValues fills those for LOV blocks.
                // A non-empty value that is not in the list cancels validation and keeps focus in
                // the cell. A listed value is written to the first selected row and the preview
                // refreshed. An empty value passes.
                if (riIComboBox != null && riIComboBox.Items != null && riIComboBox.Items.Count > 0)
                {
                    string sTemp = string.Empty;
                    sTemp = ((DevExpress.XtraGrid.Views.Grid.GridView)(gvSelectedBlks)).ActiveEditor.EditValue.ToString();
                    if (!(sTemp.Equals(string.Empty)))
                    {
                        if (!riIComboBox.Items.Contains(sTemp))
                            e.Cancel = true;
                        else
                        {
                            if (((DevExpress.XtraGrid.Views.Grid.GridView)(gvSelectedBlks)).GetSelectedRows().Length != 0)
                                ((DevExpress.XtraGrid.Views.Grid.GridView)(gvSelectedBlks)).GetDataRow(((DevExpress.XtraGrid.Views.Grid.GridView)(gvSelectedBlks)).GetSelectedRows()[0])["BLK_NEW_VALUE"] = sTemp;
                            ShowPreview();
                        }
                    }
                }
            }
            catch
            {
                // Any error, such as there being no active editor, lets focus leave.
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Handles the MouseDoubleClick event of the grdDelNos control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void grdDelNos_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Double-click acts like OK, but only with exactly one row selected.
                if (grdDelNos.DataSource != null && gvDelNos.RowCount > 0 && gvDelNos.SelectedRowsCount == 1)
                {
                    SelectGeneratedNumber();
                }
            }
            catch (Exception Exe)
            {
                try
                {
                    oTools.ErrorLog(Exe.ToString(), Exe.Message, "grdDelNos_MouseDoubleClick", this.Name, "NumberGenerator");
                }
                catch { }
            }
        }
        #endregion
      
       
        private void riIDate_ButtonClick(object sender, ButtonPressedEventArgs e)
        {

        }

        private void riIDate_Click(object sender, EventArgs e)
        {

        }

        private void riIDate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }
        
       
        private void riIDate_EditValueChanged(object sender, EventArgs e)
        {

            // The preview follows every value change of this editor.
            ShowPreview();
        }

        private void riIDate_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {

        }
       
        private void riIDate_Leave(object sender, EventArgs e)
        {

        }
        
        
      
        private void rpiDateNew_DateTimeChanged(object sender, EventArgs e)
        {

        }

        private void rpiDateNew_EditValueChanged(object sender, EventArgs e)
        {

        }
        
        private void rpiDateNew_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            try
            {
                // Text typed into the date editor is parsed with the current culture. On success
                // the editor receives a DateTime; otherwise the original value is left alone.
                DateTime dt = new DateTime();
                if ((e.Value != null) &&  DateTime.TryParse(e.Value.ToString() , out dt))
                {
                    // SetDatetime round-trips the value through its own text form.
                    SetDatetime(ref dt);
                    e.Value = dt;
                }
            }
            catch
            {
            }
        }

        void SetDatetime(ref DateTime  e)
        {
            try
            {
                // DateTime.ToString() uses the current culture's general pattern, which has no
                // fractional seconds, so parsing it back drops any sub-second part.
                e = Convert.ToDateTime(e.ToString(), System.Globalization.DateTimeFormatInfo.CurrentInfo);
            }
            catch (Exception Exe)
            {
                // A conversion failure is shown and logged, and the value is left unchanged.
                MessageBox.Show(Exe.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(Exe.ToString(), Exe.Message, "SetDatetime", this.Name, "Document");
                }
                catch { }
            }
        }

        private void rpiDateNew_Leave(object sender, EventArgs e)
        {
            DataTable dtTemp = null;
            DataRow[] drTblBlocks = null;
            Int32 iBlockId = 0;
            try
            {
                // On leaving the date editor, the posted value is rewritten as text with a
                // two-digit day, English three-letter month and four-digit year. BLK_NEW_VALUE
                // therefore holds one text form whatever the editor produced.
                gvSelectedBlks.PostEditor();
                // ToTable gives a table with the grid's columns. After clearing it, importing the
                // focused row provides that row's BLOCK_ID.
                dtTemp = (DataTable)(((DataView)(gvSelectedBlks.DataSource)).ToTable());
                dtTemp.Rows.Clear();
                dtTemp.ImportRow(gvSelectedBlks.GetDataRow(gvSelectedBlks.FocusedRowHandle));
                if (dtTemp.Rows.Count > 0)
                {
                    iBlockId = oTools.ConvertToInt(dtTemp.Rows[0]["BLOCK_ID"].ToString());
                    // The block is found in oDsSelectedBlks by id, because the copy above is
                    // detached from it.
                    drTblBlocks = oDsSelectedBlks.Tables[0].Select("BLOCK_ID = " + iBlockId.ToString());

                    if (drTblBlocks != null && drTblBlocks.Length > 0 && drTblBlocks[0]["BLK_NEW_VALUE"].ToString().Length > 0)
                    {
                     
                        System.DateTime myLocalDateTime;
                        DateTime.TryParse(drTblBlocks[0]["BLK_NEW_VALUE"].ToString() , out myLocalDateTime);

                        string sSdateFormat = drTblBlocks[0]["DATE_FORMAT"].ToString();
                        // Parsed with the current culture and formatted with en-US month names. An
                        // unparsable value throws and is logged.
                        string sDatetimeIn = Convert.ToDateTime(drTblBlocks[0]["BLK_NEW_VALUE"].ToString()).ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));

                        drTblBlocks[0]["BLK_NEW_VALUE"] = sDatetimeIn;
                    }
                    // Accepting changes and refreshing makes the grid show the rewritten text.
                    oDsSelectedBlks.AcceptChanges();
                    gvSelectedBlks.PostEditor();
                    gvSelectedBlks.RefreshData();
                }
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "RITECreatedStart_Leave", this.Name, "Document");
                }
                catch { }
            }
        }

        private void gvSelectedBlks_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
        }

        private void grdctrlSelectedBlks_Validated(object sender, EventArgs e)
        {
            // The preview follows once the grid control has validated its value.
            ShowPreview();
        }

        private void SortGrid()
        {
            try
            {
                // Sorts ascending by ID, the column Up and Down swap; throws if ID is not in the
                // grid.
                gvDelNos.BeginSort();
                gvDelNos.Columns["ID"].SortOrder =  DevExpress.Data.ColumnSortOrder.Ascending;
                gvDelNos.EndSort();
            }
            catch (Exception Exe)
            {
                MessageBox.Show(Exe.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void rpiCheckEdit_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // Posts the new check state into its row before counting, then mirrors it on the
                // select-all box: checked when every row has ICHK = 1, cleared otherwise.
                gvDelNos.PostEditor();
                oDsDeletedNumbers.AcceptChanges();
                if (oDsDeletedNumbers != null && oDsDeletedNumbers.Tables.Count > 0 && oDsDeletedNumbers.Tables[0].Rows.Count > 0)
                {
                    DataRow[] drCurr = oDsDeletedNumbers.Tables[0].Select("ICHK=1");

                    if (drCurr != null && drCurr.Length != oDsDeletedNumbers.Tables[0].Rows.Count)
                    {
                        // Detached so that setting Checked does not run
                        // chkSelectAll_CheckedChanged, which would overwrite every row's check.
                        // The finally attaches it again.
                        chkSelectAll.CheckedChanged -= new EventHandler(chkSelectAll_CheckedChanged);
                        chkSelectAll.Checked = false;
                    }
                    else if (drCurr != null && drCurr.Length == oDsDeletedNumbers.Tables[0].Rows.Count)
                    {
                        chkSelectAll.CheckedChanged -= new EventHandler(chkSelectAll_CheckedChanged);
                        chkSelectAll.Checked = true;
                    }
                }
            }
            catch (Exception) { }
            finally
            {
                chkSelectAll.CheckedChanged += new EventHandler(chkSelectAll_CheckedChanged);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            DataTable dtTemp = new System.Data.DataTable();
            string strIDs = string.Empty;
            try
            {
                DataRow[] drCurr;
                DataRow[] drCurrFilter;
                // Works on the table behind the grid's view.
                DataTable dt = ((DataView)(gvDelNos.DataSource)).Table;
                DataView dv = new DataView(dt);

                try
                {
                    // With the grid's auto filter row active, the criteria are turned into a
                    // DataView filter and only the matching rows are toggled. Example: a filter
                    // showing IDs 2 and 5 builds ID IN(2,5). A failed conversion is ignored and
                    // leaves dtTemp empty.
                    if (gvDelNos.ActiveFilterCriteria.ToString().Length > 0)
                    {
                        dv.RowFilter = CriteriaToWhereClauseHelper.GetDataSetWhere(gvDelNos.ActiveFilterCriteria);
                        dtTemp = dv.ToTable();
                    }
                }
                catch { }

                if (chkSelectAll.Checked)
                {
                    // No filtered rows, including a filter that matches nothing, falls back to
                    // setting every row.
                    if (dtTemp != null && dtTemp.Rows.Count > 0)
                    {
                        // Needs the ID column added in pick-many mode.
                        strIDs = string.Join(",", dtTemp.AsEnumerable().Select(r => r.Field<Int32>("ID")));
                        drCurr = oDsDeletedNumbers.Tables[0].Select("ID IN(" + strIDs + ")");

                        if (drCurr != null && drCurr.Length > 0)
                        {
                            for (int iCount = 0; iCount < drCurr.Length; iCount++)
                            {
                                // Each id is looked up again, so any row sharing it is set too.
                                drCurrFilter = oDsDeletedNumbers.Tables[0].Select("ID =" + drCurr[iCount]["ID"]?.ToString());
                                if (drCurrFilter != null && drCurrFilter.Length > 0)
                                {
                                    for (int iRowCount = 0; iRowCount < drCurrFilter.Length; iRowCount++)
                                    {
                                        drCurrFilter[iRowCount]["ICHK"] = 1;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int iTemp = 0; iTemp < oDsDeletedNumbers.Tables[0].Rows.Count; iTemp++)
                        {
                            oDsDeletedNumbers.Tables[0].Rows[iTemp]["ICHK"] = 1;
                        }
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    if (dtTemp != null && dtTemp.Rows.Count > 0)
                    {
                        strIDs = string.Join(",", dtTemp.AsEnumerable().Select(r => r.Field<Int32>("ID")));
                        drCurr = oDsDeletedNumbers.Tables[0].Select("ID IN(" + strIDs + ")");

                        if (drCurr != null && drCurr.Length > 0)
                        {
                            for (int iCount = 0; iCount < drCurr.Length; iCount++)
                            {
                                drCurrFilter = oDsDeletedNumbers.Tables[0].Select("ID =" + drCurr[iCount]["ID"]?.ToString());
                                if (drCurrFilter != null && drCurrFilter.Length > 0)
                                {
                                    for (int iRowCount = 0; iRowCount < drCurrFilter.Length; iRowCount++)
                                    {
                                        drCurrFilter[iRowCount]["ICHK"] = 0;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int iTemp = 0; iTemp < oDsDeletedNumbers.Tables[0].Rows.Count; iTemp++)
                        {
                            oDsDeletedNumbers.Tables[0].Rows[iTemp]["ICHK"] = 0;
                        }
                    }
                }

                // Rebinding shows the new check states; PostEditor and AcceptChanges then fix them
                // as the baseline.
                if (oDsDeletedNumbers != null && oDsDeletedNumbers.Tables.Count > 0 && oDsDeletedNumbers.Tables[0].Rows.Count > 0)
                    grdDelNos.DataSource = oDsDeletedNumbers.Tables[0].DefaultView;

                gvDelNos.PostEditor();
                oDsDeletedNumbers.AcceptChanges();
            }
            catch (Exception) { }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            try
            {
                
                // Moves the focused row one place down by trading ID values with the next visible
                // row and sorting again. Example: focused handle 2 with ID 3, above a row with ID
                // 4, takes ID 4 and sorts to handle 3, where focus follows.
                gvDelNos.Focus();
                int Position = gvDelNos.FocusedRowHandle;

                if (Position < 0)
                    return;

                // The last row cannot move down.
                if (Position >= gvDelNos.DataRowCount - 1)
                    return;

                DataRow _drSource = gvDelNos.GetDataRow(Position);
                DataRow _drTarget = gvDelNos.GetDataRow(Position + 1);

                // Needs the ID column of pick-many mode; without it the lookup throws and the
                // message is shown.
                object _source = _drSource["ID"];
                object _target = _drTarget["ID"];

                _drSource["ID"] = _target;
                _drTarget["ID"] = _source;

                SortGrid();
                // Sorting the DefaultView as well makes the table copy taken in
                // SelectGeneratedNumber follow the new order.
                oDsDeletedNumbers.Tables[0].DefaultView.Sort = "ID ASC";
                gvDelNos.FocusedRowHandle = Position + 1;

            }
            catch (Exception Exe)
            {
                MessageBox.Show(Exe.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(Exe.ToString(), Exe.Message, "btnDown_Click", this.Name, " NumberGenerator");
                }
                catch { }
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            try
            {
                gvDelNos.Focus();
                int Position = gvDelNos.FocusedRowHandle;

                // A negative handle (nothing focused) or the first row means no move.
                if (Position <= 0)
                    return;

                DataRow _drSource = gvDelNos.GetDataRow(Position);
                DataRow _drTarget = gvDelNos.GetDataRow(Position - 1);

                object _source = _drSource["ID"];
                object _target = _drTarget["ID"];

                // Same swap as btnDown_Click, with the row above.
                _drSource["ID"] = _target;
                _drTarget["ID"] = _source;

                SortGrid();
                oDsDeletedNumbers.Tables[0].DefaultView.Sort = "ID ASC";
                gvDelNos.FocusedRowHandle = Position - 1;

            }
            catch (Exception Exe)
            {
                MessageBox.Show(Exe.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(Exe.ToString(), Exe.Message, "btnUP_Click", this.Name, " NumberGenerator");
                }
                catch { }
            }
        }


    }
}
