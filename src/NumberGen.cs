/*
 * Produces numbers from number-generation templates, either without user input or through modal
 * dialogs, and keeps related status and settings rows in the database. Each Generate overload
 * looks at the object type. For a template it may first ask whether to reuse a deleted number,
 * then calls Generate_Number_Without_Selection, and opens frmGenerateNumber only when that call
 * returns -1. After each dialog closes, the form's number, chosen template, update-flag set and
 * revision mapping are copied back. Generation without a dialog reads the template's blocks
 * through the shared Tools instance, fills MANUAL blocks from mapped fields or defaults, and hands
 * input tables to the gateway's cNumberGenerator. The other methods wrap selection dialogs, run
 * status and settings SQL, and convert date formats and separator codes, and most of them return 1
 * for success and -1 for failure, logging exceptions through Tools.ErrorLog.
 */
namespace NumberGenerator
{
    using Shared;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using WMsg;

    /// <summary>
    /// Holds one Tools reference for all data access, logging and dialogs, plus a few public flags
    /// that callers set before calling the methods that read them. oDsRevMapping is shared state:
    /// each dialog overwrites it, and generation without a dialog leaves it unchanged.
    /// </summary>
    public class NumberGen
    {
        public bool bNewForAll = false;
        /// <summary>
        /// Copied onto frmTemplateSearch only in Get_Templates, at the moment the form is built, so
        /// it must be set before that call to have any effect on the dialog.
        /// </summary>
        public bool bFromProject = false;
        /// <summary>
        /// Read only by the Generate overload with the optional bHideForm parameter. When true, a
        /// TEMPLATE that has deleted numbers skips the remember-message prompt and goes straight to
        /// generation without a dialog, with the dialog as fallback.
        /// </summary>
        public bool bFromOutlookPlugin = false;

        public DataSet oDsNumGenTemplate = new DataSet();

        /// <summary>
        /// To hold the revision mapping returned from Generate Number control.
        /// </summary>
        public DataSet oDsRevMapping = new DataSet();

        /// <summary>
        /// Set once in the constructor and passed by ref into every form and gateway object created
        /// here, so they all work on this same instance and a callee is able to replace this field
        /// itself.
        /// </summary>
        private Tools oTools;

        /// <summary>
        /// Only DeletedNumbers is assigned in this class. It opens frmGenerateNumber on its
        /// deleted-numbers tab after the user agrees to the prompt. Values start at 1, not 0.
        /// </summary>
        public enum ActiveTab
        {
            NewNumbers = 1,
            BookNumbers = 2,
            DeletedNumbers = 3
        }

        /// <summary>
        /// ShowRememberMessage compares frmMappMessage.eButton only against Yes and No. Any other
        /// value, such as Unknown or Not_specified, leaves the caller's bresult as it was.
        /// </summary>
        public enum CustomMessageBoxButton
        {
            Unknown = -1,
            Not_specified = 0,
            Yes = 1,
            No = 2,
            YesToAll = 3,
            NoToAll = 4
        }

        public enum DBOperation
        {
            Add,
            Update,
            View
        }

        public enum Modules
        {
            Transmittal,
            Project_Sites,
            Project,
            Document,
            MOM,
            Task_Code,
            Correspondence,
            Change_Request,
            Part,
            CRMS,
            Change_Note,
			Factory_Order
        }

        /// <summary>
        /// Cast to int and written into the OBJ_TYPE filter by the ObjectType overload of
        /// UpdateDeletedStatusOfGeneratedNumber, so member order sets the stored codes:
        /// DOCUMENT_NUMBER is 0, TRANSMITTAL is 4 and PART is 8. Reordering members changes which
        /// rows match.
        /// </summary>
        public enum ObjectType
        {
            DOCUMENT_NUMBER,
            CLIENT_DOC_NUMBER,
            VENDOR_DOC_NUMBER,
            PROJECT,
            TRANSMITTAL,
            MOM,
            CHANGEREQUEST,
            CHANGENOTE,
            PART
        }

        /// <summary>
        /// Keeps the caller's Tools and does nothing else, so every flag stays false and both
        /// DataSet fields stay empty until a caller or a dialog changes them.
        /// </summary>
        public NumberGen(ref Tools roTools)
        {
            this.oTools = roTools;
        }

        /// <summary>
        /// Returns 1 whenever no exception occurs, even when the dialog is closed without a number
        /// or generation without a dialog fails and the dialog is shown instead. An exception gives
        /// -1 with rsErr set. For a TEMPLATE with a positive id it checks for deleted numbers, may
        /// prompt, tries generation without a dialog, and opens frmGenerateNumber only when that
        /// attempt returns -1. Any other object type, or an id of 0 or less, goes straight to the
        /// dialog.
        /// </summary>
        public int Generate(int iObjectId, string sObjecttype, object oNextNumberInfo, ref string rsGeneratedNo, ref string rsErr, DataSet oDsMapFields, ref int iSelected_Template)
        {
            int iRet = 1;
            int iRetVal = -1;
            string sGenNo = string.Empty;
            DataSet oDsNextNumberInfo = new DataSet();
            // Reset before any branch, so a caller sees 0 when an exception occurs before a
            // template id is known.
            iSelected_Template = 0;
            try
            {
                // Type.Missing means no next-number info was given, and the empty DataSet created
                // above is used. Any other argument is cast: null becomes a null DataSet handed on
                // as null, and a value that is not a DataSet throws and ends in the catch with -1.
                if (oNextNumberInfo != Type.Missing)
                {
                    oDsNextNumberInfo = (DataSet)oNextNumberInfo;
                }
                if ((sObjecttype == "TEMPLATE") && (iObjectId > 0))
                {
                    // Recorded before any dialog, so generation without a dialog still reports the
                    // template it used. A dialog later overwrites this with the form's own
                    // iSel_TemplateId.
                    iSelected_Template = iObjectId;

                    // The prompt about reusing deleted numbers is only possible when the template
                    // has at least one number flagged as deleted.
                    if (this.HasDeletedNumbers(iObjectId))
                    {
                        bool bresult = false;

                        // ShowRememberMessage returns 1 after the prompt is shown and its answer
                        // saved. It also returns 1 when the stored setting suppresses the prompt,
                        // and then bresult is false. Any other result, or a No answer, falls
                        // through to generation without a dialog.
                        if (this.ShowRememberMessage(false, Enumerators.MessagesDialog.MessageType.NumberGenerator_Template_with_deleted_numbers, iObjectId, ref bresult) == 1)
                        {
                            // A Yes answer opens the dialog on the deleted-numbers tab and returns
                            // at once, so no number is generated without the dialog in this case.
                            if (bresult)
                            {
                                frmGenerateNumber ofrmGenerateNumber = new frmGenerateNumber(ref sGenNo, ref this.oTools, iObjectId, sObjecttype, oDsMapFields)
                                {
                                    NextNumberInfo = oDsNextNumberInfo,
                                    StartPosition = FormStartPosition.CenterScreen,
                                    eActiveTab = ActiveTab.DeletedNumbers
                                };

                                // ShowDialog blocks until the form closes. The outputs are read
                                // from the form's fields afterwards, so every copy below must come
                                // after this call.
                                ofrmGenerateNumber.ShowDialog();
                                rsGeneratedNo = ofrmGenerateNumber.sGeneratedNo;
                                iSelected_Template = ofrmGenerateNumber.iSel_TemplateId;
                                // Overwrites the shared field, so after several calls it holds the
                                // mapping from the last dialog shown, not from the last number
                                // generated.
                                this.oDsRevMapping = ofrmGenerateNumber.oDsRevMapping;
                                ofrmGenerateNumber.Close();
                                return 1;
                            }
                        }

                        // Reached after a No answer, a suppressed prompt or a failed save of the
                        // prompt setting. A result of -1 means the template could not be filled
                        // without input or the generator failed, and either way the dialog takes
                        // over.
                        iRetVal = this.Generate_Number_Without_Selection(iObjectId, oDsNextNumberInfo, ref sGenNo, oDsMapFields);

                        if (iRetVal == -1)
                        {
                            frmGenerateNumber ofrmGenerateNumber = new frmGenerateNumber(ref sGenNo, ref this.oTools, iObjectId, sObjecttype, oDsMapFields)
                            {
                                NextNumberInfo = oDsNextNumberInfo,
                                StartPosition = FormStartPosition.CenterScreen
                            };

                            ofrmGenerateNumber.ShowDialog();
                            rsGeneratedNo = ofrmGenerateNumber.sGeneratedNo;
                            iSelected_Template = ofrmGenerateNumber.iSel_TemplateId;
                            this.oDsRevMapping = ofrmGenerateNumber.oDsRevMapping;
                            ofrmGenerateNumber.Close();
                        }
                        else
                        {
                            // Success without a dialog: iSelected_Template keeps the template id
                            // set above and oDsRevMapping is not touched.
                            rsGeneratedNo = sGenNo;
                        }
                    }
                    else
                    {
                        // With no deleted numbers there is no prompt, and the same attempt without
                        // a dialog, with the dialog as fallback, applies.
                        iRetVal = this.Generate_Number_Without_Selection(iObjectId, oDsNextNumberInfo, ref sGenNo, oDsMapFields);

                        if (iRetVal == -1)
                        {
                            frmGenerateNumber ofrmGenerateNumber = new frmGenerateNumber(ref sGenNo, ref this.oTools, iObjectId, sObjecttype, oDsMapFields)
                            {
                                NextNumberInfo = oDsNextNumberInfo,
                                StartPosition = FormStartPosition.CenterScreen
                            };

                            ofrmGenerateNumber.ShowDialog();
                            rsGeneratedNo = ofrmGenerateNumber.sGeneratedNo;
                            iSelected_Template = ofrmGenerateNumber.iSel_TemplateId;
                            this.oDsRevMapping = ofrmGenerateNumber.oDsRevMapping;
                            ofrmGenerateNumber.Close();
                        }
                        else
                        {
                            rsGeneratedNo = sGenNo;
                        }
                    }
                }
                else
                {
                    // Object types other than TEMPLATE, and TEMPLATE with an id of 0 or less,
                    // always use the dialog, which picks the template itself.
                    frmGenerateNumber ofrmGenerateNumber = new frmGenerateNumber(ref sGenNo, ref this.oTools, iObjectId, sObjecttype, oDsMapFields)
                    {
                        NextNumberInfo = oDsNextNumberInfo,
                        StartPosition = FormStartPosition.CenterScreen
                    };

                    ofrmGenerateNumber.ShowDialog();
                    rsGeneratedNo = ofrmGenerateNumber.sGeneratedNo;
                    iSelected_Template = ofrmGenerateNumber.iSel_TemplateId;
                    this.oDsRevMapping = ofrmGenerateNumber.oDsRevMapping;
                    ofrmGenerateNumber.Close();
                }
            }
            catch (Exception exception)
            {
                // The logging call has its own try so that a failure inside ErrorLog cannot
                // replace the original exception. rsErr still receives the first exception's
                // message.
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }

                rsErr = exception.Message;
                iRet = -1;
            }
            return iRet;
        }

        /// <summary>
        /// Same flow as the first overload, but it passes true as the extra form argument and also
        /// returns the update-flag set, either from the form or built by generation without a
        /// dialog. blHideForm skips the deleted-numbers check and every dialog in the TEMPLATE
        /// branch, so a failed attempt without a dialog leaves rsGeneratedNo as passed and still
        /// returns 1. The non-template branch ignores blHideForm and always shows the dialog.
        /// </summary>
        public int Generate(int iObjectId, string sObjecttype, object oNextNumberInfo, ref string rsGeneratedNo, ref string rsErr, DataSet oDsMapFields, bool blHideForm, ref DataSet roDsUpdateFlag, ref int iSelected_Template)
        {
            int iRet = 1;
            int iRetVal = -1;
            string sGenNo = string.Empty;
            DataSet oDsNextNumberInfo = new DataSet();
            iSelected_Template = 0;
            try
            {
                if (oNextNumberInfo != Type.Missing)
                {
                    oDsNextNumberInfo = (DataSet)oNextNumberInfo;
                }
                if ((sObjecttype == "TEMPLATE") && (iObjectId > 0))
                {
                    iSelected_Template = iObjectId;

                    // With blHideForm true the && short-circuits, so HasDeletedNumbers never
                    // queries the database and no prompt can appear.
                    if ((!blHideForm) && this.HasDeletedNumbers(iObjectId))
                    {
                        bool bresult = false;

                        if (this.ShowRememberMessage(false, Enumerators.MessagesDialog.MessageType.NumberGenerator_Template_with_deleted_numbers, iObjectId, ref bresult) == 1)
                        {
                            if ((bresult) && (!blHideForm))
                            {
                                frmGenerateNumber ofrmGenerateNumber = new frmGenerateNumber(ref sGenNo, ref this.oTools, iObjectId, sObjecttype, oDsMapFields, true)
                                {
                                    NextNumberInfo = oDsNextNumberInfo,
                                    StartPosition = FormStartPosition.CenterScreen,
                                    eActiveTab = ActiveTab.DeletedNumbers
                                };

                                ofrmGenerateNumber.ShowDialog();
                                rsGeneratedNo = ofrmGenerateNumber.sGeneratedNo;
                                iSelected_Template = ofrmGenerateNumber.iSel_TemplateId;
                                // The caller's update-flag set is replaced by the form's, whatever
                                // the caller passed in.
                                roDsUpdateFlag = ofrmGenerateNumber.oDsUpdateFlag;
                                this.oDsRevMapping = ofrmGenerateNumber.oDsRevMapping;
                                ofrmGenerateNumber.Close();
                                return 1;
                            }
                        }

                        // roDsUpdateFlag goes by ref, so generation without a dialog can replace a
                        // null or table-less set with a new one holding SLNO and QUERY columns.
                        iRetVal = this.Generate_Number_Without_Selection(iObjectId, oDsNextNumberInfo, ref sGenNo, oDsMapFields, ref roDsUpdateFlag);

                        if (iRetVal == -1)
                        {
                            // When the form is hidden, a failure leaves rsGeneratedNo,
                            // roDsUpdateFlag changes aside, exactly as the caller passed it, and
                            // the method still returns 1.
                            if (!blHideForm)
                            {
                                frmGenerateNumber ofrmGenerateNumber = new frmGenerateNumber(ref sGenNo, ref this.oTools, iObjectId, sObjecttype, oDsMapFields, true)
                                {
                                    NextNumberInfo = oDsNextNumberInfo,
                                    StartPosition = FormStartPosition.CenterScreen
                                };

                                ofrmGenerateNumber.ShowDialog();
                                rsGeneratedNo = ofrmGenerateNumber.sGeneratedNo;
                                iSelected_Template = ofrmGenerateNumber.iSel_TemplateId;
                                roDsUpdateFlag = ofrmGenerateNumber.oDsUpdateFlag;
                                this.oDsRevMapping = ofrmGenerateNumber.oDsRevMapping;
                                ofrmGenerateNumber.Close();
                            }
                        }
                        else
                        {
                            rsGeneratedNo = sGenNo;
                        }
                    }
                    else
                    {
                        iRetVal = this.Generate_Number_Without_Selection(iObjectId, oDsNextNumberInfo, ref sGenNo, oDsMapFields, ref roDsUpdateFlag);

                        if (iRetVal == -1)
                        {
                            if (!blHideForm)
                            {
                                frmGenerateNumber ofrmGenerateNumber = new frmGenerateNumber(ref sGenNo, ref this.oTools, iObjectId, sObjecttype, oDsMapFields, true)
                                {
                                    NextNumberInfo = oDsNextNumberInfo,
                                    StartPosition = FormStartPosition.CenterScreen
                                };

                                ofrmGenerateNumber.ShowDialog();
                                rsGeneratedNo = ofrmGenerateNumber.sGeneratedNo;
                                roDsUpdateFlag = ofrmGenerateNumber.oDsUpdateFlag;
                                iSelected_Template = ofrmGenerateNumber.iSel_TemplateId;
                                this.oDsRevMapping = ofrmGenerateNumber.oDsRevMapping;
                                ofrmGenerateNumber.Close();
                            }
                        }
                        else
                        {
                            rsGeneratedNo = sGenNo;
                        }
                    }
                }
                else
                {
                    // This branch shows the dialog even when blHideForm is true, because the hide
                    // test is only made in the TEMPLATE branch.
                    frmGenerateNumber ofrmGenerateNumber = new frmGenerateNumber(ref sGenNo, ref this.oTools, iObjectId, sObjecttype, oDsMapFields, true)
                    {
                        NextNumberInfo = oDsNextNumberInfo,
                        StartPosition = FormStartPosition.CenterScreen
                    };

                    ofrmGenerateNumber.ShowDialog();
                    rsGeneratedNo = ofrmGenerateNumber.sGeneratedNo;
                    roDsUpdateFlag = ofrmGenerateNumber.oDsUpdateFlag;
                    iSelected_Template = ofrmGenerateNumber.iSel_TemplateId;
                    this.oDsRevMapping = ofrmGenerateNumber.oDsRevMapping;
                    ofrmGenerateNumber.Close();
                }
            }
            catch (Exception exception)
            {
                // Only exception.Message reaches the caller through rsErr. The full text from
                // ToString, with the stack trace, goes only to the log.
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }

                rsErr = exception.Message;
                iRet = -1;
            }
            return iRet;
        }

        /// <summary>
        /// Adds the CAN_CHANGE_TEMPLATE type, the bFromOutlookPlugin check and a bHideForm that
        /// affects only non-template calls. When the TEMPLATE path finds deleted numbers, every
        /// exit from that block returns 1, whether the number came from a dialog or was made
        /// without one. For non-template calls a cancelled dialog makes the method return 0 rather
        /// than 1.
        /// </summary>
        public int Generate(int iObjectId, string sObjecttype, object oNextNumberInfo, ref string rsGeneratedNo, ref string rsErr, DataSet oDsMapFields, ref DataSet roDsUpdateFlag, ref int iSelected_Template, bool bHideForm = false)
        {
            int iRet = 1;
            int iRetVal = -1;
            string sGenNo = string.Empty;
            DataSet oDsNextNumberInfo = new DataSet();
            iSelected_Template = 0;
            try
            {
                if (oNextNumberInfo != Type.Missing)
                {
                    oDsNextNumberInfo = (DataSet)oNextNumberInfo;
                }

                // CAN_CHANGE_TEMPLATE gets past this gate but skips the inner TEMPLATE block. iRetVal
                // then stays -1, so that type always opens the dialog and never checks deleted
                // numbers or tries silent generation.
                if (((sObjecttype == "TEMPLATE") || (sObjecttype == "CAN_CHANGE_TEMPLATE")) && (iObjectId > 0))
                {
                    // Set for both template types before anything else, and replaced by the form's
                    // choice whenever a dialog is shown.
                    iSelected_Template = iObjectId;

                    if (sObjecttype.Equals("TEMPLATE")) // As per the discussion with PM this should not show in case of only changing template
                    {
                        if (this.HasDeletedNumbers(iObjectId))
                        {
                            bool bresult = false;
                            // For Outlook plugin callers the prompt is skipped. Generation without
                            // a dialog runs, with the dialog as fallback, so deleted numbers are
                            // never offered first there.
                            if (!this.bFromOutlookPlugin)
                            {
                                if (this.ShowRememberMessage(false, Enumerators.MessagesDialog.MessageType.NumberGenerator_Template_with_deleted_numbers, iObjectId, ref bresult) == 1)
                                {
                                    if (bresult)
                                    {
                                        frmGenerateNumber ofrmGenerateNumber = new frmGenerateNumber(ref sGenNo, ref this.oTools, iObjectId, sObjecttype, oDsMapFields, true)
                                        {
                                            NextNumberInfo = oDsNextNumberInfo,
                                            StartPosition = FormStartPosition.CenterScreen,
                                            eActiveTab = ActiveTab.DeletedNumbers
                                        };

                                        ofrmGenerateNumber.ShowDialog();
                                        rsGeneratedNo = ofrmGenerateNumber.sGeneratedNo;
                                        iSelected_Template = ofrmGenerateNumber.iSel_TemplateId;
                                        roDsUpdateFlag = ofrmGenerateNumber.oDsUpdateFlag;
                                        this.oDsRevMapping = ofrmGenerateNumber.oDsRevMapping;
                                        ofrmGenerateNumber.Close();
                                        return 1;
                                    }
                                }
                            }

                            iRetVal = this.Generate_Number_Without_Selection(iObjectId, oDsNextNumberInfo, ref sGenNo, oDsMapFields, ref roDsUpdateFlag);

                            if (iRetVal == -1)
                            {
                                frmGenerateNumber ofrmGenerateNumber = new frmGenerateNumber(ref sGenNo, ref this.oTools, iObjectId, sObjecttype, oDsMapFields, true)
                                {
                                    NextNumberInfo = oDsNextNumberInfo,
                                    StartPosition = FormStartPosition.CenterScreen
                                };

                                ofrmGenerateNumber.ShowDialog();
                                rsGeneratedNo = ofrmGenerateNumber.sGeneratedNo;
                                iSelected_Template = ofrmGenerateNumber.iSel_TemplateId;
                                roDsUpdateFlag = ofrmGenerateNumber.oDsUpdateFlag;
                                this.oDsRevMapping = ofrmGenerateNumber.oDsRevMapping;
                                ofrmGenerateNumber.Close();
                                // The dialog fallback reports 1 whether or not the user chose a
                                // number. Only an exception in this method yields -1.
                                iRetVal = 1;
                                return iRetVal;
                            }

                            // iRetVal can only be 1 here, since Generate_Number_Without_Selection
                            // returns just 1 or -1 and -1 was handled above.
                            rsGeneratedNo = sGenNo;
                            return iRetVal;
                        }

                        // Reached only for TEMPLATE when no deleted numbers exist. Its result is
                        // handled by the shared test that follows.
                        iRetVal = this.Generate_Number_Without_Selection(iObjectId, oDsNextNumberInfo, ref sGenNo, oDsMapFields, ref roDsUpdateFlag);
                    }
                    // For CAN_CHANGE_TEMPLATE this test is reached with iRetVal still -1, so the
                    // dialog always opens. For TEMPLATE it is reached only when no deleted numbers
                    // exist.
                    if (iRetVal == -1)
                    {
                        frmGenerateNumber ofrmGenerateNumber = new frmGenerateNumber(ref sGenNo, ref this.oTools, iObjectId, sObjecttype, oDsMapFields, true)
                        {
                            NextNumberInfo = oDsNextNumberInfo,
                            StartPosition = FormStartPosition.CenterScreen
                        };

                        ofrmGenerateNumber.ShowDialog();
                        rsGeneratedNo = ofrmGenerateNumber.sGeneratedNo;
                        roDsUpdateFlag = ofrmGenerateNumber.oDsUpdateFlag;
                        iSelected_Template = ofrmGenerateNumber.iSel_TemplateId;
                        this.oDsRevMapping = ofrmGenerateNumber.oDsRevMapping;
                        ofrmGenerateNumber.Close();
                    }
                    else
                    {
                        // rsGeneratedNo takes the number made without a dialog, and
                        // iSelected_Template keeps the id set above.
                        rsGeneratedNo = sGenNo;
                    }
                }
                else
                {
                    // bHideForm matters only here. When it is true nothing is shown, the outputs
                    // keep their passed values except iSelected_Template, which is already 0, and
                    // the method returns 1.
                    if (!bHideForm)
                    {
                        frmGenerateNumber ofrmGenerateNumber = new frmGenerateNumber(ref sGenNo, ref this.oTools, iObjectId, sObjecttype, oDsMapFields, true)
                        {
                            NextNumberInfo = oDsNextNumberInfo,
                            StartPosition = FormStartPosition.CenterScreen
                        };

                        ofrmGenerateNumber.ShowDialog();

                        // This is the only overload that checks for a cancelled dialog. It returns
                        // 0 instead of 1 and fills rsErr from the message store only when rsErr is
                        // empty, so a caller's existing error text is kept.
                        if (ofrmGenerateNumber.DialogResult == DialogResult.Cancel)
                        {
                            if (rsErr == "")
                                rsErr = MsgManager.GetMessage("M_2313");

                            iRet = 0;
                        }

                        // The outputs are copied even after a cancel, so the caller receives
                        // whatever the form holds at that point.
                        rsGeneratedNo = ofrmGenerateNumber.sGeneratedNo;
                        roDsUpdateFlag = ofrmGenerateNumber.oDsUpdateFlag;
                        iSelected_Template = ofrmGenerateNumber.iSel_TemplateId;
                        this.oDsRevMapping = ofrmGenerateNumber.oDsRevMapping;
                        ofrmGenerateNumber.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }

                rsErr = exception.Message;
                iRet = -1;
            }
            return iRet;
        }

        /// <summary>
        /// Counter variant of the overload above. iNumCounter is given to every dialog, both in its
        /// constructor and as iIncrNum, and to generation without a dialog. It is read back from
        /// the form, or raised by one after success without a dialog, so passing the same variable
        /// on the next call carries the count forward. There is no Outlook or hide-form handling,
        /// and every non-template call shows the dialog.
        /// </summary>
        public int Generate(int iObjectId, string sObjecttype, object oNextNumberInfo, ref string rsGeneratedNo, ref string rsErr, DataSet oDsMapFields, ref DataSet roDsUpdateFlag, ref int iSelected_Template, ref int iNumCounter)
        {
            int iRet = 1;
            int iRetVal = -1;
            string sGenNo = string.Empty;
            DataSet oDsNextNumberInfo = new DataSet();
            iSelected_Template = 0;
            try
            {
                // Same Type.Missing test as the other overloads: a null argument is handed on as
                // null, and a value that is not a DataSet throws.
                if (oNextNumberInfo != Type.Missing)
                {
                    oDsNextNumberInfo = (DataSet)oNextNumberInfo;
                }

                // CAN_CHANGE_TEMPLATE skips the inner TEMPLATE block, so iRetVal keeps its -1 start
                // value and the dialog below is always shown for it.
                if (((sObjecttype.Equals("TEMPLATE")) || (sObjecttype.Equals("CAN_CHANGE_TEMPLATE"))) && (iObjectId > 0))
                {
                    iSelected_Template = iObjectId;

                    if (sObjecttype.Equals("TEMPLATE")) // As per the discussion with PM this should not show in case of only changing template
                    {
                        if (this.HasDeletedNumbers(iObjectId))
                        {
                            bool bresult = false;

                            // There is no bFromOutlookPlugin test here, so the prompt can appear
                            // for any caller of this overload.
                            if (this.ShowRememberMessage(false, Enumerators.MessagesDialog.MessageType.NumberGenerator_Template_with_deleted_numbers, iObjectId, ref bresult) == 1)
                            {
                                if (bresult)
                                {
                                    // The counter goes in twice, by ref to the constructor and
                                    // through the iIncrNum initializer. The value copied back
                                    // after the dialog comes from iIncrNum.
                                    frmGenerateNumber ofrmGenerateNumber = new frmGenerateNumber(ref sGenNo, ref this.oTools, iObjectId, sObjecttype, oDsMapFields, true, ref iNumCounter)
                                    {
                                        NextNumberInfo = oDsNextNumberInfo,
                                        StartPosition = FormStartPosition.CenterScreen,
                                        eActiveTab = ActiveTab.DeletedNumbers,
                                        iIncrNum = iNumCounter
                                    };

                                    ofrmGenerateNumber.ShowDialog();
                                    rsGeneratedNo = ofrmGenerateNumber.sGeneratedNo;
                                    iSelected_Template = ofrmGenerateNumber.iSel_TemplateId;
                                    roDsUpdateFlag = ofrmGenerateNumber.oDsUpdateFlag;
                                    this.oDsRevMapping = ofrmGenerateNumber.oDsRevMapping;
                                    // The caller's counter is overwritten with the form's value,
                                    // which becomes the starting point of the next call.
                                    iNumCounter = ofrmGenerateNumber.iIncrNum;
                                    ofrmGenerateNumber.Close();
                                    return 1;
                                }
                            }
                            
                            // On success this raises iNumCounter by one. On failure the counter is
                            // left as it was, and the dialog below then gets that unchanged value.
                            iRetVal = this.Generate_Number_Without_Selection(iObjectId, oDsNextNumberInfo, ref sGenNo, oDsMapFields, ref roDsUpdateFlag, ref iNumCounter);

                            if (iRetVal == -1)
                            {
                                frmGenerateNumber ofrmGenerateNumber = new frmGenerateNumber(ref sGenNo, ref this.oTools, iObjectId, sObjecttype, oDsMapFields, true, ref iNumCounter)
                                {
                                    NextNumberInfo = oDsNextNumberInfo,
                                    StartPosition = FormStartPosition.CenterScreen,
                                    iIncrNum = iNumCounter
                                };

                                ofrmGenerateNumber.ShowDialog();
                                rsGeneratedNo = ofrmGenerateNumber.sGeneratedNo;
                                iSelected_Template = ofrmGenerateNumber.iSel_TemplateId;
                                roDsUpdateFlag = ofrmGenerateNumber.oDsUpdateFlag;
                                this.oDsRevMapping = ofrmGenerateNumber.oDsRevMapping;
                                iNumCounter = ofrmGenerateNumber.iIncrNum;
                                ofrmGenerateNumber.Close();
                                iRetVal = 1;
                                return iRetVal;
                            }

                            rsGeneratedNo = sGenNo;
                            // iRetVal is 1 here, since a -1 result took the dialog branch above.
                            return iRetVal;
                        }

                        iRetVal = this.Generate_Number_Without_Selection(iObjectId, oDsNextNumberInfo, ref sGenNo, oDsMapFields, ref roDsUpdateFlag, ref iNumCounter);
                    }
                    // For CAN_CHANGE_TEMPLATE iRetVal is still -1 here, so the dialog always opens.
                    // For TEMPLATE this runs only when the template has no deleted numbers.
                    if (iRetVal == -1)
                    {
                        frmGenerateNumber ofrmGenerateNumber = new frmGenerateNumber(ref sGenNo, ref this.oTools, iObjectId, sObjecttype, oDsMapFields, true, ref iNumCounter)
                        {
                            NextNumberInfo = oDsNextNumberInfo,
                            StartPosition = FormStartPosition.CenterScreen,
                            iIncrNum = iNumCounter
                        };

                        ofrmGenerateNumber.ShowDialog();
                        rsGeneratedNo = ofrmGenerateNumber.sGeneratedNo;
                        roDsUpdateFlag = ofrmGenerateNumber.oDsUpdateFlag;
                        iSelected_Template = ofrmGenerateNumber.iSel_TemplateId;
                        this.oDsRevMapping = ofrmGenerateNumber.oDsRevMapping;
                        // The counter reflects the form's final iIncrNum even if the user closed
                        // the dialog without generating a number.
                        iNumCounter = ofrmGenerateNumber.iIncrNum;
                        ofrmGenerateNumber.Close();
                    }
                    else
                    {
                        rsGeneratedNo = sGenNo;
                    }
                }
                else
                {
                    // Non-template path: always shows the dialog, has no cancel check, and returns
                    // 1 unless an exception occurs.
                    frmGenerateNumber ofrmGenerateNumber = new frmGenerateNumber(ref sGenNo, ref this.oTools, iObjectId, sObjecttype, oDsMapFields, true, ref iNumCounter)
                    {
                        NextNumberInfo = oDsNextNumberInfo,
                        StartPosition = FormStartPosition.CenterScreen,
                        iIncrNum = iNumCounter
                    };

                    ofrmGenerateNumber.ShowDialog();
                    rsGeneratedNo = ofrmGenerateNumber.sGeneratedNo;
                    roDsUpdateFlag = ofrmGenerateNumber.oDsUpdateFlag;
                    iSelected_Template = ofrmGenerateNumber.iSel_TemplateId;
                    this.oDsRevMapping = ofrmGenerateNumber.oDsRevMapping;
                    iNumCounter = ofrmGenerateNumber.iIncrNum;
                    ofrmGenerateNumber.Close();
                }
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }
                rsErr = exception.Message;
                iRet = -1;
            }

            return iRet;
        }

        /// <summary>
        /// Batch variant that hands iCount and iProjectId to a different form constructor instead
        /// of returning one number. There is no attempt without a dialog and no deleted-numbers
        /// prompt. Only a TEMPLATE with a positive id or a MODULE with an id of 0 or more opens the
        /// dialog. Anything else returns 1 with iSelected_Template set to 0 and the other outputs
        /// untouched.
        /// </summary>
        public int Generate(int iObjectId, string sObjecttype, int iProjectId, int iCount, DataSet oDsMapFields, object oNextNumberInfo, ref DataSet roDsUpdateFlag, ref string rsErr, ref int iSelected_Template, bool bNewForAll = false)
        {
            int iRet = 1;
            
            iSelected_Template = 0;
            try
            {
                if ((sObjecttype == "TEMPLATE") && (iObjectId > 0))
                {
                    // The bNewForAll parameter, not the field of the same name, is copied onto the
                    // form, because the parameter hides the field inside this method. It is passed
                    // only for TEMPLATE.
                    frmGenerateNumber ofrmGenerateNumber = new frmGenerateNumber(ref this.oTools, iObjectId, sObjecttype, oDsMapFields, true, iCount, iProjectId)
                    {
                        StartPosition = FormStartPosition.CenterScreen,
                        bNewForAll = bNewForAll
                    };

                    ofrmGenerateNumber.ShowDialog();
                    roDsUpdateFlag = ofrmGenerateNumber.oDsUpdateFlag;
                    iSelected_Template = ofrmGenerateNumber.iSel_TemplateId;
                    this.oDsRevMapping = ofrmGenerateNumber.oDsRevMapping;
                    ofrmGenerateNumber.Close();
                }
                else if ((sObjecttype == "MODULE") && (iObjectId > -1))
                {
                    // MODULE accepts an id of 0, while TEMPLATE needs a positive id. bNewForAll is
                    // not set on the form in this branch.
                    frmGenerateNumber ofrmGenerateNumber = new frmGenerateNumber(ref this.oTools, iObjectId, sObjecttype, oDsMapFields, true, iCount, iProjectId)
                    {
                        StartPosition = FormStartPosition.CenterScreen
                    };

                    ofrmGenerateNumber.ShowDialog();
                    roDsUpdateFlag = ofrmGenerateNumber.oDsUpdateFlag;
                    iSelected_Template = ofrmGenerateNumber.iSel_TemplateId;
                    this.oDsRevMapping = ofrmGenerateNumber.oDsRevMapping;
                    ofrmGenerateNumber.Close();
                }
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }
                // rsErr is written only on an exception. A dialog closed without a result leaves
                // it untouched and returns 1.
                rsErr = exception.Message;
                iRet = -1;
            }
            return iRet;
        }

        /// <summary>
        /// Tries to build a number from template iTmpl_id with no user input. It returns -1 when
        /// the template query fails or gives no table, when any block is LOV or Date typed, when a
        /// MANUAL block has neither a mapped value nor a default, or when the generator fails.
        /// Otherwise it sets sNewNo and returns 1. The Generate overloads take -1 as the cue to
        /// open the dialog instead.
        /// </summary>
        public int Generate_Number_Without_Selection(int iTmpl_id, DataSet oDsNextNumberInfo, ref string sNewNo, DataSet oDsMapFields)
        {
            int iRet = -1;
            DataSet oDsBlocks = new DataSet();
            DataRow[] drArrUserBlocks = null;
            DataRow drMapField = null;
            string[] sqlCommands = new string[1];
            int iRetVal = -1;
            string rsMsg = string.Empty;
            int iCnt = 0;
            Nucleus_GateWay.cNumberGenerator oGenerator = null;
            DataSet oDsGenerate = null;
            DataRow drInput = null;
            string rsErr = string.Empty;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Loads every block of the template joined with its master row, ordered by
                // POSITION, so the block rows are handed to the generator in position order.
                sqlCommands[0] = "*,SELECT NGEN_TEMPLATE_DETAILS.TEMPLATE_ID,NGEN_BLOCK_MASTER.BLOCK_ID, NGEN_BLOCK_MASTER.BLOCK_CODE, NGEN_BLOCK_MASTER.BLOCK_DESC, NGEN_BLOCK_MASTER.BLOCK_TYPE,NGEN_BLOCK_MASTER.LENGTH, NGEN_BLOCK_MASTER.DATA_TYPE,  NGEN_TEMPLATE_DETAILS.POSITION, NGEN_TEMPLATE_DETAILS.IS_INDEPENDENT, NGEN_TEMPLATE_DETAILS.START_NO, NGEN_TEMPLATE_DETAILS.END_NO,NGEN_TEMPLATE_DETAILS.NEXT_NO, NGEN_TEMPLATE_DETAILS.SEPERATOR, NGEN_TEMPLATE_DETAILS.DEPENDENT_QUERY, NGEN_TEMPLATE_DETAILS.DISPLAY_ORDER,NGEN_BLOCK_MASTER.DEFAULT_VALUE,NGEN_BLOCK_MASTER.QUERY, NGEN_BLOCK_MASTER.DATE_FORMAT,NGEN_TEMPLATE_DETAILS.MAPPING_FIELD " + " FROM NGEN_TEMPLATE_DETAILS INNER JOIN NGEN_BLOCK_MASTER " + " ON NGEN_TEMPLATE_DETAILS.BLOCK_ID = NGEN_BLOCK_MASTER.BLOCK_ID " + " WHERE NGEN_TEMPLATE_DETAILS.TEMPLATE_ID= " + iTmpl_id.ToString() 
                                    + " ORDER BY NGEN_TEMPLATE_DETAILS.POSITION";

                // The leading "*," in the command appears to be how GetData is told to return
                // rows. All three overloads use the same form, and only a result of 1 lets
                // generation continue. Any other result leaves iRet at -1.
                iRetVal = this.oTools.GetData(this.oTools.Native, sqlCommands, ref oDsBlocks, ref rsMsg);
                if (iRetVal == 1)
                {
                    if (oDsBlocks == null)
                    {
                        return iRet;
                    }
                    if (oDsBlocks.Tables.Count == 0)
                    {
                        return iRet;
                    }

                    // BLK_NEW_VALUE holds the value each block sends. Non-MANUAL blocks keep it
                    // null, and DBNull.ToString gives an empty string when it is read below.
                    oDsBlocks.Tables[0].Columns.Add("BLK_NEW_VALUE", typeof(string));
                    oDsBlocks.Tables[0].AcceptChanges();
                    // Keying on BLOCK_ID makes a template that lists the same block twice throw
                    // here. The catch then shows the message and returns -1.
                    oDsBlocks.Tables[0].PrimaryKey = new DataColumn[] { oDsBlocks.Tables[0].Columns["BLOCK_ID"] };
                    oDsBlocks.Tables[0].AcceptChanges();
                    // DataTable.Select compares strings without regard to case by default, so
                    // 'lov' or 'DATE' also match. Any block of these types ends the attempt and
                    // leaves the number to the dialog.
                    drArrUserBlocks = oDsBlocks.Tables[0].Select("BLOCK_TYPE = 'LOV' OR BLOCK_TYPE = 'Date'");

                    if ((drArrUserBlocks != null) && (drArrUserBlocks.Length > 0))
                    {
                        return iRet;
                    }
                    // IS_USED is added only when the query did not return it.
                    // Is_Column_Exists_In_Dataset checks the first table, which is the one used
                    // here.
                    if (this.Is_Column_Exists_In_Dataset(oDsBlocks, "IS_USED") == -1)
                    {
                        oDsBlocks.Tables[0].Columns.Add("IS_USED", typeof(int));
                        oDsBlocks.Tables[0].AcceptChanges();
                    }
                    foreach (DataRow drBlock in oDsBlocks.Tables[0].Rows)
                    {
                        // Only MANUAL blocks, compared after ToUpper, get a value in this loop.
                        // Every other type is left for the generator to work out.
                        if (drBlock["BLOCK_TYPE"].ToString().ToUpper() == "MANUAL")
                        {
                            // A mapped value is looked up only when the block names a mapping
                            // field and the caller's map set has a first table with rows.
                            // Otherwise the block falls to its default below.
                            if (((drBlock["MAPPING_FIELD"].ToString() != "") && (oDsMapFields != null)) && ((oDsMapFields.Tables.Count > 0) && (oDsMapFields.Tables[0].Rows.Count > 0)))
                            {
                                // Rows.Find needs a primary key on the caller's map table and
                                // searches it for the upper-cased mapping field name. If the table
                                // has no key, Find throws and the attempt ends with -1.
                                drMapField = oDsMapFields.Tables[0].Rows.Find(drBlock["MAPPING_FIELD"].ToString().ToUpper());

                                // A found row whose FIELD_NAME is empty counts as unmapped and
                                // falls through to the block's default value.
                                if ((drMapField != null) && (drMapField["FIELD_NAME"].ToString() != ""))
                                {
                                    // This overload copies the mapped value at full length. The
                                    // other two overloads cut it to the block's LENGTH.
                                    drBlock["BLK_NEW_VALUE"] = drMapField["VALUE"].ToString();
                                    continue;
                                }

                                // A MANUAL block with no usable mapped value and an empty default
                                // cannot be filled, so the attempt returns -1 before any generator
                                // object is created.
                                if (!(drBlock["DEFAULT_VALUE"].ToString() != ""))
                                {
                                    return iRet;
                                }
                                drBlock["BLK_NEW_VALUE"] = drBlock["DEFAULT_VALUE"].ToString();
                                continue;
                            }

                            // Same rule for MANUAL blocks without a mapping: an empty default
                            // stops generation with -1.
                            if (!(drBlock["DEFAULT_VALUE"].ToString() != ""))
                            {
                                return iRet;
                            }
                            drBlock["BLK_NEW_VALUE"] = drBlock["DEFAULT_VALUE"].ToString();
                        }
                    }
                    // Block values are complete at this point. The schema request and the input
                    // rows below depend on every MANUAL block having been resolved.
                    oDsBlocks.Tables[0].AcceptChanges();
                    oGenerator = new Nucleus_GateWay.cNumberGenerator(ref this.oTools);
                    // The schema must contain INPUT_MAIN and INPUT_BLOCK_DETAILS. A failure throws
                    // here, so its text reaches the log and the message box.
                    if (oGenerator.GetSchemaGenerateNumber(ref oDsGenerate, ref rsErr) != NucleusEnumerators.ReturnCode_Nucleus.Success)
                    {
                        throw new Exception(rsErr);
                    }
                    drInput = oDsGenerate.Tables["INPUT_MAIN"].NewRow();
                    // PROCESS_ID 1 links the single main row to every block row added below. Each
                    // call sends exactly one process.
                    drInput["PROCESS_ID"] = 1;
                    drInput["TEMPLATE_ID"] = iTmpl_id;
                    oDsGenerate.Tables["INPUT_MAIN"].Rows.Add(drInput);
                    oDsGenerate.AcceptChanges();
                    for (iCnt = 0; iCnt < oDsBlocks.Tables[0].Rows.Count; iCnt++)
                    {
                        drInput = oDsGenerate.Tables["INPUT_BLOCK_DETAILS"].NewRow();
                        drInput["PROCESS_ID"] = 1;
                        drInput["BLOCK_ID"] = Convert.ToInt32(oDsBlocks.Tables[0].Rows[iCnt]["BLOCK_ID"].ToString());
                        // A DATE value is parsed with the current culture and rewritten in the
                        // en-US pattern yyyy/MMM/dd HH:mm:ss, so the month is sent as an English
                        // abbreviation.
                        if (oDsBlocks.Tables[0].Rows[iCnt]["BLOCK_TYPE"].ToString().ToUpper() == "DATE")
                        {
                            drInput["BLOCK_VALUE"] = Convert.ToDateTime(oDsBlocks.Tables[0].Rows[iCnt]["BLK_NEW_VALUE"].ToString()).ToString("yyyy/MMM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        else
                        {
                            // Blocks other than MANUAL send an empty string here, because their
                            // BLK_NEW_VALUE stayed null.
                            drInput["BLOCK_VALUE"] = oDsBlocks.Tables[0].Rows[iCnt]["BLK_NEW_VALUE"].ToString();
                        }
                        oDsGenerate.Tables["INPUT_BLOCK_DETAILS"].Rows.Add(drInput);
                        oDsGenerate.AcceptChanges();
                    }
                    // The last argument is the counter. The first two overloads always pass 0, and
                    // only the counter overload passes a caller's value.
                    if (oGenerator.GenerateNumber(ref oDsGenerate, ref rsErr, 0) != NucleusEnumerators.ReturnCode_Nucleus.Success)
                    {
                        iRet = -1;
                    }
                    else
                    {
                        // The generator writes the new number into GEN_NO of the main row it was
                        // given, and that value is copied out.
                        sNewNo = oDsGenerate.Tables["INPUT_MAIN"].Rows[0]["GEN_NO"].ToString();
                        iRet = 1;
                    }
                }
            }
            
            catch (Exception ex)
            {
                try
                {
                    this.oTools.ErrorLog(ex.ToString(), ex.Message, "", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }
                // Unlike the Generate overloads, this method shows exceptions to the user in a
                // message box and returns -1 without giving an error string back.
                MessageBox.Show(ex.Message, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return iRet;
        }

        /// <summary>
        /// Adds an update-flag set and next-number info to the first overload. It creates
        /// oDsUpdateFlag when missing, cuts mapped values to the block's LENGTH, records the last
        /// AUTOGENERATE block, and sends one dependent-details row for each next-number row that
        /// has both ORDER_ID and TRANS_TYPE_CODE. The flag set is prepared here, but this method
        /// adds no rows to it.
        /// </summary>
        public int Generate_Number_Without_Selection(int iTmpl_id, DataSet oDsNextNumberInfo, ref string sNewNo, DataSet oDsMapFields, ref DataSet oDsUpdateFlag)
        {
            int iRet = -1;
            DataSet oDsBlocks = new DataSet();
            DataRow[] drArrUserBlocks = null;
            DataRow drMapField = null;
            string[] sqlCommands = new string[1];
            int iRetVal = -1;
            string rsMsg = string.Empty;
            int iTemp = 0;
            Nucleus_GateWay.cNumberGenerator oGenerator = null;
            DataSet oDsGenerate = null;
            DataRow drInput = null;
            string rsErr = string.Empty;
            int templateIndependentBlockId = 0;
            try
            {
                // An existing set with at least one table is kept as it is. Otherwise a new set is
                // built with SLNO as its key and a QUERY column, the column Update_Status later
                // runs as SQL.
                if ((((oDsUpdateFlag == null) || (oDsUpdateFlag.Tables == null)) || (oDsUpdateFlag.Tables.Count < 1)))
                {
                    oDsUpdateFlag = new DataSet();
                    oDsUpdateFlag.Tables.Add();
                    oDsUpdateFlag.Tables[0].Columns.Add("SLNO", typeof(int));
                    oDsUpdateFlag.Tables[0].Columns.Add("QUERY", typeof(string));
                    oDsUpdateFlag.AcceptChanges();
                    oDsUpdateFlag.Tables[0].PrimaryKey = new DataColumn[] { oDsUpdateFlag.Tables[0].Columns["SLNO"] };
                    oDsUpdateFlag.AcceptChanges();
                }
                Cursor.Current = Cursors.WaitCursor;

                sqlCommands[0] = "*,SELECT NGEN_TEMPLATE_DETAILS.TEMPLATE_ID,NGEN_BLOCK_MASTER.BLOCK_ID, NGEN_BLOCK_MASTER.BLOCK_CODE, NGEN_BLOCK_MASTER.BLOCK_DESC, NGEN_BLOCK_MASTER.BLOCK_TYPE,NGEN_BLOCK_MASTER.LENGTH, NGEN_BLOCK_MASTER.DATA_TYPE,  NGEN_TEMPLATE_DETAILS.POSITION, NGEN_TEMPLATE_DETAILS.IS_INDEPENDENT, NGEN_TEMPLATE_DETAILS.START_NO, NGEN_TEMPLATE_DETAILS.END_NO,NGEN_TEMPLATE_DETAILS.NEXT_NO, NGEN_TEMPLATE_DETAILS.SEPERATOR, NGEN_TEMPLATE_DETAILS.DEPENDENT_QUERY, NGEN_TEMPLATE_DETAILS.DISPLAY_ORDER,NGEN_BLOCK_MASTER.DEFAULT_VALUE,NGEN_BLOCK_MASTER.QUERY, NGEN_BLOCK_MASTER.DATE_FORMAT,NGEN_TEMPLATE_DETAILS.MAPPING_FIELD " + " FROM NGEN_TEMPLATE_DETAILS INNER JOIN NGEN_BLOCK_MASTER " + " ON NGEN_TEMPLATE_DETAILS.BLOCK_ID = NGEN_BLOCK_MASTER.BLOCK_ID " + " WHERE NGEN_TEMPLATE_DETAILS.TEMPLATE_ID= " + iTmpl_id.ToString() + " ORDER BY NGEN_TEMPLATE_DETAILS.POSITION";

                iRetVal = this.oTools.GetData(this.oTools.Native, sqlCommands, ref oDsBlocks, ref rsMsg);
                if (iRetVal == 1)
                {
                    if (oDsBlocks == null || oDsBlocks.Tables == null || oDsBlocks.Tables.Count == 0)
                    {
                        return iRet;
                    }
                    if (oDsBlocks.Tables.Count == 0)
                    {
                        return iRet;
                    }

                    // Same preparation as the first overload: the value column, a BLOCK_ID key
                    // that throws on duplicate blocks, and a case-insensitive LOV or Date check.
                    oDsBlocks.Tables[0].Columns.Add("BLK_NEW_VALUE", typeof(string));
                    oDsBlocks.Tables[0].AcceptChanges();
                    oDsBlocks.Tables[0].PrimaryKey = new DataColumn[] { oDsBlocks.Tables[0].Columns["BLOCK_ID"] };
                    oDsBlocks.Tables[0].AcceptChanges();
                    drArrUserBlocks = oDsBlocks.Tables[0].Select("BLOCK_TYPE = 'LOV' OR BLOCK_TYPE = 'Date'");

                    if ((drArrUserBlocks != null) && (drArrUserBlocks.Length > 0))
                    {
                        return iRet;
                    }
                    if (this.Is_Column_Exists_In_Dataset(oDsBlocks, "IS_USED") == -1)
                    {
                        oDsBlocks.Tables[0].Columns.Add("IS_USED", typeof(int));
                        oDsBlocks.Tables[0].AcceptChanges();
                    }
                    foreach (DataRow drBlock in oDsBlocks.Tables[0].Rows)
                    {
                        if (drBlock["BLOCK_TYPE"].ToString().ToUpper() == "MANUAL")
                        {
                            if (((drBlock["MAPPING_FIELD"].ToString() != "") && (oDsMapFields != null)) && ((oDsMapFields.Tables.Count > 0) && (oDsMapFields.Tables[0].Rows.Count > 0)))
                            {
                                drMapField = oDsMapFields.Tables[0].Rows.Find(drBlock["MAPPING_FIELD"].ToString().ToUpper());

                                if ((drMapField != null) && (drMapField["FIELD_NAME"].ToString() != ""))
                                {
                                    // LENGTH must parse as an integer or the catch gives -1. For
                                    // example, with LENGTH 3 a mapped value 'ABCDE' becomes 'ABC',
                                    // while 'AB' is kept whole.
                                    iTemp = Convert.ToInt32(drBlock["LENGTH"].ToString());
                                    if (iTemp < drMapField["VALUE"].ToString().Length)
                                    {
                                        drBlock["BLK_NEW_VALUE"] = drMapField["VALUE"].ToString().Substring(0, iTemp);
                                    }
                                    else
                                    {
                                        drBlock["BLK_NEW_VALUE"] = drMapField["VALUE"].ToString();
                                    }
                                    continue;
                                }

                                if (!(drBlock["DEFAULT_VALUE"].ToString() != ""))
                                {
                                    return iRet;
                                }
                                drBlock["BLK_NEW_VALUE"] = drBlock["DEFAULT_VALUE"].ToString();
                                continue;
                            }

                            if (!(drBlock["DEFAULT_VALUE"].ToString() != ""))
                            {
                                return iRet;
                            }

                            // Unmapped MANUAL blocks take their default at full length. Only
                            // mapped values are cut to LENGTH.
                            drBlock["BLK_NEW_VALUE"] = drBlock["DEFAULT_VALUE"].ToString();
                        }
                    }
                    oDsBlocks.Tables[0].AcceptChanges();
                    oGenerator = new Nucleus_GateWay.cNumberGenerator(ref this.oTools);

                    if (oGenerator.GetSchemaGenerateNumber(ref oDsGenerate, ref rsErr) != NucleusEnumerators.ReturnCode_Nucleus.Success)
                    {
                        throw new Exception(rsErr);
                    }

                    drInput = oDsGenerate.Tables["INPUT_MAIN"].NewRow();
                    drInput["PROCESS_ID"] = 1;
                    drInput["TEMPLATE_ID"] = iTmpl_id;

                    oDsGenerate.Tables["INPUT_MAIN"].Rows.Add(drInput);
                    oDsGenerate.AcceptChanges();

                    for (iTemp = 0; iTemp < oDsBlocks.Tables[0].Rows.Count; iTemp++)
                    {
                        drInput = oDsGenerate.Tables["INPUT_BLOCK_DETAILS"].NewRow();
                        drInput["PROCESS_ID"] = 1;
                        drInput["BLOCK_ID"] = Convert.ToInt32(oDsBlocks.Tables[0].Rows[iTemp]["BLOCK_ID"].ToString());

                        if (oDsBlocks.Tables[0].Rows[iTemp]["BLOCK_TYPE"].ToString().ToUpper() == "DATE")
                        {
                            drInput["BLOCK_VALUE"] = Convert.ToDateTime(oDsBlocks.Tables[0].Rows[iTemp]["BLK_NEW_VALUE"].ToString()).ToString("yyyy/MMM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        else
                        {
                            drInput["BLOCK_VALUE"] = oDsBlocks.Tables[0].Rows[iTemp]["BLK_NEW_VALUE"].ToString();
                        }

                        oDsGenerate.Tables["INPUT_BLOCK_DETAILS"].Rows.Add(drInput);
                        oDsGenerate.AcceptChanges();

                        // If several blocks are AUTOGENERATE, the last one in position order wins.
                        // With none, the id stays 0 and any dependent rows carry block id 0.
                        if (oDsBlocks.Tables[0].Rows[iTemp]["BLOCK_TYPE"].ToString().ToUpper() == "AUTOGENERATE")
                        {
                            templateIndependentBlockId = Convert.ToInt32(oDsBlocks.Tables[0].Rows[iTemp]["BLOCK_ID"].ToString());
                        }
                    }
                    // Next-number rows reach the generator as dependent details, all tied to that
                    // single AUTOGENERATE block id.
                    if ((oDsNextNumberInfo != null) && (oDsNextNumberInfo.Tables.Count > 0) && (oDsNextNumberInfo.Tables[0].Rows.Count > 0))
                    {
                        for (iTemp = 0; iTemp < oDsNextNumberInfo.Tables[0].Rows.Count; iTemp++)
                        {
                            // The next-number table must have ORDER_ID and TRANS_TYPE_CODE
                            // columns, or this indexing throws. Rows where either value is DBNull
                            // are skipped instead of failing the call.
                            if ((oDsNextNumberInfo.Tables[0].Rows[iTemp]["ORDER_ID"] != DBNull.Value) && (oDsNextNumberInfo.Tables[0].Rows[iTemp]["TRANS_TYPE_CODE"] != DBNull.Value))
                            {
                                drInput = oDsGenerate.Tables["INPUT_DEPENDENT_DETAILS"].NewRow();
                                drInput["PROCESS_ID"] = 1;
                                drInput["BLOCK_ID"] = templateIndependentBlockId;
                                drInput["ORDER_ID"] = oDsNextNumberInfo.Tables[0].Rows[iTemp]["ORDER_ID"].ToString();
                                drInput["TRANS_TYPE_CODE"] = oDsNextNumberInfo.Tables[0].Rows[iTemp]["TRANS_TYPE_CODE"].ToString();
                                oDsGenerate.Tables["INPUT_DEPENDENT_DETAILS"].Rows.Add(drInput);
                                oDsGenerate.AcceptChanges();
                            }
                        }
                    }
                    if (oGenerator.GenerateNumber(ref oDsGenerate, ref rsErr, 0) != NucleusEnumerators.ReturnCode_Nucleus.Success)
                    {
                        iRet = -1;
                    }
                    else
                    {
                        // As in the first overload, the number comes back in GEN_NO of the main
                        // input row.
                        sNewNo = oDsGenerate.Tables["INPUT_MAIN"].Rows[0]["GEN_NO"].ToString();
                        iRet = 1;
                    }
                }
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }
                MessageBox.Show(exception.Message, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return iRet;
        }

        /// <summary>
        /// Same as the overload above, plus a counter handed to the generator and raised by one on
        /// each success, so repeated successful calls with one variable pass 0, 1, 2 and so on. An
        /// existing DataSet with no tables is kept and gets a table added, rather than being
        /// replaced.
        /// </summary>
        public int Generate_Number_Without_Selection(int iTmpl_id, DataSet oDsNextNumberInfo, ref string sNewNo, DataSet oDsMapFields, ref DataSet oDsUpdateFlag, ref int iNCounter)
        {
            int iRet = -1;
            DataSet oDsBlocks = new DataSet();
            DataRow[] drArrUserBlocks = null;
            DataRow drMapField = null;
            string[] sqlCommands = new string[1];
            int iRetVal = -1;
            string rsMsg = string.Empty;
            int iTemp = 0;
            Nucleus_GateWay.cNumberGenerator oGenerator = null;
            DataSet oDsGenerate = null;
            DataRow drInput = null;
            string rsErr = string.Empty;
            int templateIndependentBlockId = 0;
            try
            {
                if ((((oDsUpdateFlag == null) || (oDsUpdateFlag.Tables == null)) || (oDsUpdateFlag.Tables.Count == 0)))
                {
                    // Reusing the caller's DataSet object means any other reference the caller
                    // holds to it also sees the new SLNO and QUERY table.
                    if (oDsUpdateFlag == null)
                    {
                        oDsUpdateFlag = new DataSet();
                    }
                    oDsUpdateFlag.Tables.Add();
                    oDsUpdateFlag.Tables[0].Columns.Add("SLNO", typeof(int));
                    oDsUpdateFlag.Tables[0].Columns.Add("QUERY", typeof(string));
                    oDsUpdateFlag.AcceptChanges();
                    oDsUpdateFlag.Tables[0].PrimaryKey = new DataColumn[] { oDsUpdateFlag.Tables[0].Columns["SLNO"] };
                    oDsUpdateFlag.AcceptChanges();
                }
                Cursor.Current = Cursors.WaitCursor;
                sqlCommands[0] = "*,SELECT NGEN_TEMPLATE_DETAILS.TEMPLATE_ID,NGEN_BLOCK_MASTER.BLOCK_ID, NGEN_BLOCK_MASTER.BLOCK_CODE, NGEN_BLOCK_MASTER.BLOCK_DESC, NGEN_BLOCK_MASTER.BLOCK_TYPE,NGEN_BLOCK_MASTER.LENGTH, NGEN_BLOCK_MASTER.DATA_TYPE,  NGEN_TEMPLATE_DETAILS.POSITION, NGEN_TEMPLATE_DETAILS.IS_INDEPENDENT, NGEN_TEMPLATE_DETAILS.START_NO, NGEN_TEMPLATE_DETAILS.END_NO,NGEN_TEMPLATE_DETAILS.NEXT_NO, NGEN_TEMPLATE_DETAILS.SEPERATOR, NGEN_TEMPLATE_DETAILS.DEPENDENT_QUERY, NGEN_TEMPLATE_DETAILS.DISPLAY_ORDER,NGEN_BLOCK_MASTER.DEFAULT_VALUE,NGEN_BLOCK_MASTER.QUERY, NGEN_BLOCK_MASTER.DATE_FORMAT,NGEN_TEMPLATE_DETAILS.MAPPING_FIELD " + " FROM NGEN_TEMPLATE_DETAILS INNER JOIN NGEN_BLOCK_MASTER " + " ON NGEN_TEMPLATE_DETAILS.BLOCK_ID = NGEN_BLOCK_MASTER.BLOCK_ID " + " WHERE NGEN_TEMPLATE_DETAILS.TEMPLATE_ID= " + iTmpl_id.ToString() + " ORDER BY NGEN_TEMPLATE_DETAILS.POSITION";

                iRetVal = this.oTools.GetData(this.oTools.Native, sqlCommands, ref oDsBlocks, ref rsMsg);
                if (iRetVal == 1)
                {
                    if (oDsBlocks == null || oDsBlocks.Tables == null || oDsBlocks.Tables.Count == 0)
                    {
                        return iRet;
                    }
                    if (oDsBlocks.Tables.Count == 0)
                    {
                        return iRet;
                    }

                    oDsBlocks.Tables[0].Columns.Add("BLK_NEW_VALUE", typeof(string));
                    oDsBlocks.Tables[0].AcceptChanges();
                    oDsBlocks.Tables[0].PrimaryKey = new DataColumn[] { oDsBlocks.Tables[0].Columns["BLOCK_ID"] };
                    oDsBlocks.Tables[0].AcceptChanges();
                    drArrUserBlocks = oDsBlocks.Tables[0].Select("BLOCK_TYPE = 'LOV' OR BLOCK_TYPE = 'Date'");

                    if ((drArrUserBlocks != null) && (drArrUserBlocks.Length > 0))
                    {
                        return iRet;
                    }
                    if (this.Is_Column_Exists_In_Dataset(oDsBlocks, "IS_USED") == -1)
                    {
                        oDsBlocks.Tables[0].Columns.Add("IS_USED", typeof(int));
                        oDsBlocks.Tables[0].AcceptChanges();
                    }
                    foreach (DataRow drBlock in oDsBlocks.Tables[0].Rows)
                    {
                        if (drBlock["BLOCK_TYPE"].ToString().ToUpper() == "MANUAL")
                        {
                            if (((drBlock["MAPPING_FIELD"].ToString() != "") && (oDsMapFields != null)) && ((oDsMapFields.Tables.Count > 0) && (oDsMapFields.Tables[0].Rows.Count > 0)))
                            {
                                drMapField = oDsMapFields.Tables[0].Rows.Find(drBlock["MAPPING_FIELD"].ToString().ToUpper());

                                if ((drMapField != null) && (drMapField["FIELD_NAME"].ToString() != ""))
                                {
                                    // Same truncation rule as above: with LENGTH 4 a mapped value
                                    // 'ABCDEF' is sent as 'ABCD'.
                                    iTemp = Convert.ToInt32(drBlock["LENGTH"].ToString());

                                    if (iTemp < drMapField["VALUE"].ToString().Length)
                                    {
                                        drBlock["BLK_NEW_VALUE"] = drMapField["VALUE"].ToString().Substring(0, iTemp);
                                    }
                                    else
                                    {
                                        drBlock["BLK_NEW_VALUE"] = drMapField["VALUE"].ToString();
                                    }
                                    
                                    continue;
                                }

                                if (!(drBlock["DEFAULT_VALUE"].ToString() != ""))
                                {
                                    return iRet;
                                }

                                drBlock["BLK_NEW_VALUE"] = drBlock["DEFAULT_VALUE"].ToString();
                                continue;
                            }

                            if (!(drBlock["DEFAULT_VALUE"].ToString() != ""))
                            {
                                return iRet;
                            }
                            drBlock["BLK_NEW_VALUE"] = drBlock["DEFAULT_VALUE"].ToString();
                        }
                    }
                    oDsBlocks.Tables[0].AcceptChanges();
                    oGenerator = new Nucleus_GateWay.cNumberGenerator(ref this.oTools);

                    if (oGenerator.GetSchemaGenerateNumber(ref oDsGenerate, ref rsErr) != NucleusEnumerators.ReturnCode_Nucleus.Success)
                    {
                        throw new Exception(rsErr);
                    }
                    drInput = oDsGenerate.Tables["INPUT_MAIN"].NewRow();
                    drInput["PROCESS_ID"] = 1;
                    drInput["TEMPLATE_ID"] = iTmpl_id;
                    oDsGenerate.Tables["INPUT_MAIN"].Rows.Add(drInput);
                    oDsGenerate.AcceptChanges();

                    for (iTemp = 0; iTemp < oDsBlocks.Tables[0].Rows.Count; iTemp++)
                    {
                        drInput = oDsGenerate.Tables["INPUT_BLOCK_DETAILS"].NewRow();
                        drInput["PROCESS_ID"] = 1;
                        drInput["BLOCK_ID"] = Convert.ToInt32(oDsBlocks.Tables[0].Rows[iTemp]["BLOCK_ID"].ToString());

                        if (oDsBlocks.Tables[0].Rows[iTemp]["BLOCK_TYPE"].ToString().ToUpper() == "DATE")
                        {
                            drInput["BLOCK_VALUE"] = Convert.ToDateTime(oDsBlocks.Tables[0].Rows[iTemp]["BLK_NEW_VALUE"].ToString()).ToString("yyyy/MMM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        else
                        {
                            drInput["BLOCK_VALUE"] = oDsBlocks.Tables[0].Rows[iTemp]["BLK_NEW_VALUE"].ToString();
                        }
                        oDsGenerate.Tables["INPUT_BLOCK_DETAILS"].Rows.Add(drInput);
                        oDsGenerate.AcceptChanges();

                        // As above, the last AUTOGENERATE block in position order gives the block
                        // id for every dependent row.
                        if (oDsBlocks.Tables[0].Rows[iTemp]["BLOCK_TYPE"].ToString().ToUpper() == "AUTOGENERATE")
                        {
                            templateIndependentBlockId = Convert.ToInt32(oDsBlocks.Tables[0].Rows[iTemp]["BLOCK_ID"].ToString());
                        }
                    }
                    if ((oDsNextNumberInfo != null) && (oDsNextNumberInfo.Tables.Count > 0) && (oDsNextNumberInfo.Tables[0].Rows.Count > 0))
                    {
                        for (iTemp = 0; iTemp < oDsNextNumberInfo.Tables[0].Rows.Count; iTemp++)
                        {
                            if ((oDsNextNumberInfo.Tables[0].Rows[iTemp]["ORDER_ID"] != DBNull.Value) && (oDsNextNumberInfo.Tables[0].Rows[iTemp]["TRANS_TYPE_CODE"] != DBNull.Value))
                            {
                                drInput = oDsGenerate.Tables["INPUT_DEPENDENT_DETAILS"].NewRow();
                                drInput["PROCESS_ID"] = 1;
                                drInput["BLOCK_ID"] = templateIndependentBlockId;
                                drInput["ORDER_ID"] = oDsNextNumberInfo.Tables[0].Rows[iTemp]["ORDER_ID"].ToString();
                                drInput["TRANS_TYPE_CODE"] = oDsNextNumberInfo.Tables[0].Rows[iTemp]["TRANS_TYPE_CODE"].ToString();
                                oDsGenerate.Tables["INPUT_DEPENDENT_DETAILS"].Rows.Add(drInput);
                                oDsGenerate.AcceptChanges();
                            }
                        }
                    }

                    // iNCounter goes to the generator as it is and is raised only after a success.
                    // Starting at 5, a success passes 5 and leaves 6, and a failure leaves 5.
                    if (oGenerator.GenerateNumber(ref oDsGenerate, ref rsErr, iNCounter) != NucleusEnumerators.ReturnCode_Nucleus.Success)
                    {
                        iRet = -1;
                    }
                    else
                    {
                        sNewNo = oDsGenerate.Tables["INPUT_MAIN"].Rows[0]["GEN_NO"].ToString();
                        iRet = 1;
                        iNCounter++;
                    }
                }
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }
                MessageBox.Show(exception.Message, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return iRet;
        }

        /// <summary>
        /// Shows the template search for module iModule_id and returns the form's iTmplId and
        /// sTmplDesc. It returns 1 even when the form closes without a choice; the outputs then
        /// hold whatever the form left in those fields.
        /// </summary>
        public int Get_Template(int iModule_id, ref int riTemplate_id, ref string rsTemplate_Desc, ref string rsErr)
        {
            int iRet = 1;
            try
            {
                frmTemplateSearch search = new frmTemplateSearch(iModule_id, ref this.oTools)
                {
                    StartPosition = FormStartPosition.CenterScreen
                };
                search.ShowDialog();

                riTemplate_id = search.iTmplId;
                rsTemplate_Desc = search.sTmplDesc;
                search.Close();
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }
                iRet = -1;
                rsErr = exception.Message;
            }
            return iRet;
        }

        /// <summary>
        /// Multi-select variant: sSelTempIds is given to the form and its sTemplateIds string comes
        /// back in rsTemplate_ids. bFromProject is copied from this object onto the form first.
        /// </summary>
        public int Get_Templates(int iModule_id, string sSelTempIds, ref string rsTemplate_ids, ref string rsErr)
        {
            int iRet = 1;
            try
            {
                frmTemplateSearch search = new frmTemplateSearch(iModule_id, sSelTempIds, ref this.oTools)
                {
                    StartPosition = FormStartPosition.CenterScreen,
                    bFromProject = this.bFromProject
                };
                search.ShowDialog();
                rsTemplate_ids = search.sTemplateIds;
                search.Close();
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }
                iRet = -1;
                rsErr = exception.Message;
            }
            return iRet;
        }

        /// <summary>
        /// Opens the independent list-of-values form over the caller's template set, passed by ref
        /// so the form can replace it, and returns the form's sLOV. It returns 1 unless an
        /// exception occurs.
        /// </summary>
        public int SelectIndependentLOV(ref DataSet roDSTemplates, ref string rsLOV, ref string rsErr)
        {
            int iRet = 1;
            try
            {
                frmIndependentLov lov = new frmIndependentLov(ref roDSTemplates, ref this.oTools)
                {
                    StartPosition = FormStartPosition.CenterScreen
                };
                lov.ShowDialog();
                rsLOV = lov.sLOV;
                lov.Close();
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }
                iRet = -1;
                rsErr = exception.Message;
            }
            return iRet;
        }

        /// <summary>
        /// Same as SelectIndependentLOV, but the form also receives a second set of dependent
        /// blocks by ref.
        /// </summary>
        public int SelectDependentLOV(ref DataSet roDSTemplates, ref DataSet roDSDepBlocks, ref string rsLOV, ref string rsErr)
        {
            int iRet = 1;
            try
            {
                frmDependentLov lov = new frmDependentLov(ref roDSTemplates, ref roDSDepBlocks, ref this.oTools)
                {
                    StartPosition = FormStartPosition.CenterScreen
                };
                lov.ShowDialog();
                rsLOV = lov.sLOV;
                lov.Close();
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }
                iRet = -1;
                rsErr = exception.Message;
            }
            return iRet;
        }

        /// <summary>
        /// rsLOV changes only when the form's sValue is not an empty string, so an empty entry
        /// keeps the caller's value.
        /// </summary>
        public int SelectManualEntry(ref DataSet roDSTemplates, ref string rsLOV, ref string rsErr)
        {
            int iRet = 1;
            try
            {
                frmMaualEntry entry = new frmMaualEntry(ref roDSTemplates, ref this.oTools)
                {
                    StartPosition = FormStartPosition.CenterScreen
                };
                entry.ShowDialog();
                if (entry.sValue != "")
                {
                    rsLOV = entry.sValue;
                }
                entry.Close();
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }
                iRet = -1;
                rsErr = exception.Message;
            }
            return iRet;
        }

        /// <summary>
        /// Unlike SelectManualEntry, rsLOV is always overwritten with the form's sValue, even when
        /// that value is empty.
        /// </summary>
        public int SelectWrenchValues(ref DataSet oDsTemplate, ref string rsLOV, ref string rsErr)
        {
            int iRet = 1;
            try
            {
                frmWrenchValues ofrmWrenchValues = new frmWrenchValues(ref oDsTemplate, ref this.oTools)
                {
                    StartPosition = FormStartPosition.CenterScreen
                };
                ofrmWrenchValues.ShowDialog();
                rsLOV = ofrmWrenchValues.sValue;
                ofrmWrenchValues.Close();
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }
                iRet = -1;
                rsErr = exception.Message;
            }
            return iRet;
        }

        /// <summary>
        /// Overload that also hands the dependent blocks set to the form by ref. The value is
        /// returned the same way as above.
        /// </summary>
        public int SelectWrenchValues(ref DataSet oDsTemplate, ref DataSet oDsDepBlocks, ref string rsLOV, ref string rsErr)
        {
            int iRet = 1;
            try
            {
                frmWrenchValues ofrmWrenchValues = new frmWrenchValues(ref oDsTemplate, ref oDsDepBlocks, ref this.oTools)
                {
                    StartPosition = FormStartPosition.CenterScreen
                };
                ofrmWrenchValues.ShowDialog();
                rsLOV = ofrmWrenchValues.sValue;
                ofrmWrenchValues.Close();
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }
                iRet = -1;
                rsErr = exception.Message;
            }
            return iRet;
        }

        /// <summary>
        /// Replaces each tag, written as sBTagSymbol + name + sFTagSymbol, with a value from the
        /// first table of oDSTagValues, where column 0 holds names and column 1 values. The name
        /// starts two characters after the start symbol, so start symbols are taken to be two
        /// characters long. Each pass takes the first tag found, replaces every copy, then searches
        /// again. A query with no tags comes back unchanged. Empty inputs, fewer than two columns,
        /// no rows, an unknown tag or an end symbol before the start symbol give -1.
        /// </summary>
        public int ReplaceTags(string sQry, DataSet oDSTagValues, string sBTagSymbol, string sFTagSymbol, ref string sReplaced, ref string rsErr)
        {
            bool bLoop = true;
            string sTag = "";
            int iTagStart = 0;
            int iTagEnd = 0;
            int iRet = 1;
            DataRow[] drArrTagValues = null;
            try
            {
                if (sQry.Trim() == string.Empty)
                {
                    throw new Exception("Query string is empty.");
                }
                if (sBTagSymbol.Trim() == string.Empty)
                {
                    throw new Exception("Parameter 'sBTagSymbol' is emtpy.");
                }
                if (sFTagSymbol.Trim() == string.Empty)
                {
                    throw new Exception("Parameter 'sFTagSymbol' is emtpy.");
                }
                // A null set throws here and a set with no tables is rejected; both checks are
                // made before any tag is read.
                if (((oDSTagValues == null) || (oDSTagValues.Tables.Count == 0)) || (oDSTagValues.Tables[0].Columns.Count < 2))
                {
                    throw new Exception("Invalid Dataset.");
                }
                if (oDSTagValues.Tables[0].Rows.Count == 0)
                {
                    throw new Exception("Dataset is empty.");
                }
                iTagStart = sQry.IndexOf(sBTagSymbol);
                iTagEnd = sQry.IndexOf(sFTagSymbol);
                // Both symbols must be present for any replacement to happen. Otherwise the query
                // is returned as it was.
                if ((iTagStart != -1) && (iTagEnd != -1))
                {
                    while (bLoop)
                    {
                        // The end symbol is searched from the start of the string, not after the
                        // start symbol. An end symbol appearing earlier in the text therefore
                        // fails the whole call.
                        if (iTagStart > iTagEnd)
                        {
                            throw new Exception("Invalid tag field found in the string.");
                        }
                        // With symbols '<#' and '#>' and the query 'A=<#ID#>', the start is 2 and
                        // the end is 6, so the name is Substring(4, 2), which is 'ID'.
                        sTag = sQry.Substring(iTagStart + 2, (iTagEnd - iTagStart) - 2);
                        // Column 0 is matched by its own column name. When several rows match,
                        // only the first has an effect, because it replaces every copy and the
                        // later Replace calls find nothing.
                        drArrTagValues = oDSTagValues.Tables[0].Select(oDSTagValues.Tables[0].Columns[0].ToString() + "='" + sTag + "'");

                        if (((drArrTagValues == null) || (drArrTagValues.Length == 0)))
                        {
                            throw new Exception("No value exists in the data for the tag field " + sTag);
                        }
                        foreach (DataRow drTagValue in drArrTagValues)
                        {
                            sQry = sQry.Replace(sBTagSymbol + sTag + sFTagSymbol, drTagValue[1].ToString());
                        }
                        // The loop stops as soon as either symbol is missing, so an end symbol
                        // left on its own stays in the text.
                        iTagStart = sQry.IndexOf(sBTagSymbol);
                        if (iTagStart == -1)
                        {
                            break;
                        }
                        iTagEnd = sQry.IndexOf(sFTagSymbol);
                        if (iTagEnd == -1)
                        {
                            break;
                        }
                    }
                }
                // sReplaced is written only on success. After an error it keeps the caller's
                // value.
                sReplaced = sQry;
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }
                iRet = -1;
                rsErr = exception.Message;
            }
            return iRet;
        }

        /// <summary>
        /// Maps a few upper-case template formats to .NET patterns, for example 'DD/MM/YY' to
        /// 'dd/MM/yy', and rewrites rsDate in that pattern. Any other format string is used as a
        /// .NET pattern as it stands. An empty format leaves rsDate alone and returns 1, and a date
        /// that cannot be parsed returns -1 with rsErr set.
        /// </summary>
        public int GetFormattedDate(ref string rsDate, string sFormat, ref string rsErr)
        {
            int iRet = -1;
            try
            {
                if (sFormat != "")
                {
                    switch (sFormat)
                    {
                        case "MM/YY":
                            sFormat = "MM/yy";
                            break;

                        case "MMM/YY":
                            sFormat = "MMM/yy";
                            break;

                        case "MM/YYYY":
                            sFormat = "MM/yyyy";
                            break;

                        case "MMM/YYYY":
                            sFormat = "MMM/yyyy";
                            break;

                        case "DD/MM/YYYY":
                            sFormat = "dd/MM/yyyy";
                            break;

                        case "DD/MM/YY":
                            sFormat = "dd/MM/yy";
                            break;

                        case "DD/MMM/YYYY":
                            sFormat = "dd/MMM/yyyy";
                            break;
                    }
                    // The input is parsed with the current culture and written with en-US, so
                    // 'MMM' always gives English month abbreviations.
                    rsDate = Convert.ToDateTime(rsDate).ToString(sFormat, CultureInfo.CreateSpecificCulture("en-US"));
                }
                iRet = 1;
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }

                rsErr = exception.Message;
            }
            return iRet;
        }

        /// <summary>
        /// Maps separator codes 0 to 5 to '/', a backslash, a space, '-', '.' and an empty string.
        /// Any other code leaves rsSeperator unchanged and still returns 1.
        /// </summary>
        public int GetBlock_Seperator(int iSeperator, ref string rsSeperator)
        {
            int iRet = -1;
            try
            {
                switch (iSeperator)
                {
                    case 0:
                        rsSeperator = "/";
                        break;

                    case 1:
                        rsSeperator = @"\";
                        break;

                    case 2:
                        rsSeperator = " ";
                        break;

                    case 3:
                        rsSeperator = "-";
                        break;

                    case 4:
                        rsSeperator = ".";
                        break;

                    case 5:
                        rsSeperator = "";
                        break;
                }
                iRet = 1;
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }
                MessageBox.Show(exception.Message, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return iRet;
        }

        /// <summary>
        /// Runs the QUERY value of every row in the first table, in row order, as one ExecuteSQL
        /// batch and returns its result. A null set, a set with no tables or a table with no rows
        /// counts as success and returns 1. An exception leaves the result at -1 unless ExecuteSQL
        /// had already returned.
        /// </summary>
        public int Update_Status(DataSet oDsUpdateFlag)
        {
            int iRowCount = 0;
            string[] sqlCommands = null;
            string[] sResults = null;
            int iIndx = 0;
            string rsErr = string.Empty;
            int iRet = -1;
            try
            {
                if ((oDsUpdateFlag != null) && (oDsUpdateFlag.Tables.Count > 0))
                {
                    iRowCount = oDsUpdateFlag.Tables[0].Rows.Count;
                    if (iRowCount > 0)
                    {
                        sqlCommands = new string[iRowCount];
                        // The results array matches the command count, one slot for each query
                        // row.
                        sResults = new string[iRowCount];
                        iIndx = 0;

                        foreach (DataRow row in oDsUpdateFlag.Tables[0].Rows)
                        {
                            sqlCommands[iIndx] = row["QUERY"].ToString();
                            iIndx++;
                        }
                        iRet = this.oTools.ExecuteSQL(this.oTools.Native, sqlCommands, ref sResults, ref rsErr);
                    }
                    else
                    {
                        iRet = 1;
                    }
                }
                else
                {
                    iRet = 1;
                }
            }
            catch
            {
            }

            return iRet;
        }

        /// <summary>
        /// Returns 1 when the first table of the set has the named column. It returns -1 otherwise,
        /// including for a null set or a set with no tables.
        /// </summary>
        public int Is_Column_Exists_In_Dataset(DataSet oDsTemp, string sColumnName)
        {
            int iRet = -1;
            try
            {
                if ((oDsTemp != null) && (oDsTemp.Tables.Count > 0))
                {
                    DataColumnCollection columns = oDsTemp.Tables[0].Columns;
                    if (columns.Contains(sColumnName))
                    {
                        iRet = 1;
                    }
                }
            }
            catch
            {
            }
            return iRet;
        }

        /// <summary>
        /// Shows the deleted-number picker for a module and template and returns its
        /// sSelectedNumber. It returns 1 after the dialog closes and -1 with sErr set on an
        /// exception. This form is disposed after being read.
        /// </summary>
        public int GetDeletedNumbers(int iModuleId, int iTmplId, ref string rsSelctedNumber, ref string sErr)
        {
            int iRet = -1;
            try
            {
                frmSelectDeletedNumber ofrmSelectDeletedNumber = new frmSelectDeletedNumber(ref this.oTools, iModuleId, iTmplId);
                ofrmSelectDeletedNumber.ShowDialog();
                rsSelctedNumber = ofrmSelectDeletedNumber.sSelectedNumber;
                ofrmSelectDeletedNumber.Close();
                ofrmSelectDeletedNumber.Dispose();
                iRet = 1;
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }
                sErr = exception.Message;
            }
            return iRet;
        }

        /// <summary>
        /// Sets IS_DELETED to iStatus on the NGEN_NUMBER_DETAILS rows for this template and number.
        /// The number goes through CompileSQL and is sent as a Unicode literal. The method returns
        /// ExecuteSQL's result, and when that is -1 a message from the store is put in front of the
        /// returned text in sErr.
        /// </summary>
        public int UpdateDeletedStatusOfGeneratedNumber(int iTemplateId, string sGenNumber, int iStatus, ref string sErr)
        {
            string[] sqlCommands = new string[1];
            string[] sResults = new string[1];
            int iRet = -1;
            try
            {
                sqlCommands[0] = "UPDATE NGEN_NUMBER_DETAILS SET IS_DELETED=" + iStatus.ToString() + " WHERE TEMPLATE_ID=" + iTemplateId.ToString() + " AND GEN_NO=N'" + this.oTools.CompileSQL(sGenNumber) + "'";
                iRet = this.oTools.ExecuteSQL(this.oTools.Native, sqlCommands, ref sResults, ref sErr);
                if (iRet == -1)
                {
                    sErr = MsgManager.GetMessage("M_7367") + sErr;
                }
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }
                sErr = exception.Message;
                iRet = -1;
            }
            return iRet;
        }

        /// <summary>
        /// Returns 0 when the form's IsAction is false, disposing it without reading anything.
        /// Otherwise it copies id, code and description and returns 1. An exception gives -1 with
        /// sErr set but, unlike most methods here, nothing is logged.
        /// </summary>
        public int GetNumGenTemplate(ref int iTmplId, ref string sTmplCode, ref string sTmplDesc, ref string sErr)
        {
            int iRet = 1;
            try
            {
                frmSelectNumberGenration ofrmSelectNumberGenration = new frmSelectNumberGenration(ref this.oTools);
                ofrmSelectNumberGenration.ShowDialog();
                if (ofrmSelectNumberGenration.IsAction == false)
                {
                    ofrmSelectNumberGenration.Dispose();
                    return 0;
                }
                iTmplId = ofrmSelectNumberGenration.iTMPLID;
                sTmplCode = ofrmSelectNumberGenration.sTmplCode;
                sTmplDesc = ofrmSelectNumberGenration.sTmplDescr;
                ofrmSelectNumberGenration.Close();
                ofrmSelectNumberGenration.Dispose();
            }
            catch (Exception exception)
            {
                iRet = -1;
                sErr = exception.Message;
            }
            return iRet;
        }

        /// <summary>
        /// Returns the template's AUTOGENERATE blocks with their START_NO and END_NO. Through a
        /// LEFT JOIN it adds any ORDER_TRANS_AUTO_GEN_VALUES row for this order and transaction
        /// type, so blocks without such a row still appear, with null START_SERIAL_NO and
        /// BLK_RESERVE_ID. GetData's result code is returned unchanged.
        /// </summary>
        public int GetListofAutoGenBlocks(int iTemplateId, int iOrderId, string sTranTypeCode, ref DataSet oDsAutogenBlocks, ref string rsErr)
        {
            int iRet = -1;
            string[] sqlCommands = new string[1];
            try
            {
                sqlCommands[0] = " *, SELECT BLK_MST.BLOCK_CODE, BLK_MST.BLOCK_DESC, BLK_MST.BLOCK_ID, BLK_MST.LENGTH, " + 
                    " TEMP_DET.START_NO, TEMP_DET.END_NO, ORD_AUTO_GEN.START_SERIAL_NO,ORD_AUTO_GEN.BLK_RESERVE_ID" 
                    + " FROM NGEN_TEMPLATE_DETAILS TEMP_DET" 
                    + " INNER JOIN NGEN_BLOCK_MASTER BLK_MST ON TEMP_DET.BLOCK_ID = BLK_MST.BLOCK_ID " 
                    + " LEFT JOIN ORDER_TRANS_AUTO_GEN_VALUES ORD_AUTO_GEN ON ORD_AUTO_GEN.NUM_TEMPLATE_ID = TEMP_DET.TEMPLATE_ID " +
                    " AND ORD_AUTO_GEN.ORDER_ID = " + iOrderId.ToString() 
                    + " AND ORD_AUTO_GEN.TRANS_TYPE_CODE = N'" + this.oTools.CompileSQL(sTranTypeCode) + "' AND ORD_AUTO_GEN.BLK_ID=BLK_MST.BLOCK_ID " 
                    + " WHERE TEMP_DET.TEMPLATE_ID = " + iTemplateId.ToString() + " AND UPPER(BLK_MST.BLOCK_TYPE)= 'AUTOGENERATE'";

                iRet = this.oTools.GetData(this.oTools.Native, sqlCommands, ref oDsAutogenBlocks, ref rsErr);
                if (iRet != 1)
                {
                    return iRet;
                }
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }
                rsErr = exception.Message;
                iRet = -1;
                return iRet;
            }
            return iRet;
        }

        /// <summary>
        /// Checks each block's START_SERIAL_NO against END_NO and adds an error row for every block
        /// whose start is greater, for example a start of 120 against an end of 100. It returns 1
        /// when all blocks pass, and -1 when any fail or when the set is null or empty. oDsErr must
        /// not be null, or the catch returns -1.
        /// </summary>
        public int ValidateStartNumberForAutoGenBlocks(ref DataSet oDsAutogenBlocks, ref DataSet oDsErr, ref string rsErr)
        {
            int iRet = -1;
            decimal dStartSerialNo = decimal.MinusOne;
            decimal dEndNo = decimal.MinusOne;
            DataTable dtError = new DataTable("ERROR");
            dtError.Columns.Add("BLK_CODE", typeof(string)).Caption = "Block Code";
            dtError.Columns.Add("BLK_DESC", typeof(string)).Caption = "Block Description";
            dtError.Columns.Add("BLK_END_NO", typeof(decimal)).Caption = "Block End Number";
            dtError.Columns.Add("START_SERIAL_NO", typeof(decimal)).Caption = "Block Start Serial Number";
            dtError.Columns.Add("ERROR", typeof(string)).Caption = "Error";
            dtError.AcceptChanges();
            dtError.Columns["BLK_CODE"].Caption = "Block Code";

            try
            {
                if (((oDsAutogenBlocks != null) && (oDsAutogenBlocks.Tables.Count > 0)) && (oDsAutogenBlocks.Tables[0].Rows.Count > 0))
                {
                    iRet = 1;
                    foreach (DataRow drBlock in oDsAutogenBlocks.Tables[0].Rows)
                    {
                        // TryParse sets 0 when parsing fails. A null start or end from the LEFT
                        // JOIN therefore becomes 0, and 0 against 0 passes.
                        decimal.TryParse(drBlock["END_NO"].ToString(), out dEndNo);
                        decimal.TryParse(drBlock["START_SERIAL_NO"].ToString(), out dStartSerialNo);
                        if (dStartSerialNo > dEndNo)
                        {
                            DataRow drError = dtError.NewRow();
                            drError["BLK_CODE"] = drBlock["BLOCK_CODE"];
                            drError["BLK_DESC"] = drBlock["BLOCK_DESC"];
                            drError["BLK_END_NO"] = drBlock["END_NO"];
                            drError["START_SERIAL_NO"] = drBlock["START_SERIAL_NO"];
                            drError["ERROR"] = "The starting serial number of the block is greater than finish number.";
                            iRet = -1;
                            rsErr = MsgManager.GetMessage("M_3576");
                            dtError.Rows.Add(drError);
                        }
                        else
                        {
                            // The parsed value is written back, so a missing start reaches the
                            // caller as 0.
                            drBlock["START_SERIAL_NO"] = dStartSerialNo;
                        }
                    }
                }

                // Renaming happens after the rows are filled, so the short names can be used
                // above. The table that reaches oDsErr carries the readable headings.
                dtError.Columns["BLK_CODE"].ColumnName = "Block Code";
                dtError.Columns["BLK_DESC"].ColumnName = "Block Description";
                dtError.Columns["BLK_END_NO"].ColumnName = "Block End Number";
                dtError.Columns["START_SERIAL_NO"].ColumnName = "Block Start Serial Number";
                dtError.Columns["ERROR"].ColumnName = "Error Message";
                // When oDsErr already has an ERROR table, the rows are merged into it, so errors
                // from several calls collect in one table.
                if (oDsErr.Tables.Contains("ERROR"))
                {
                    oDsErr.Tables["ERROR"].Merge(dtError);
                }
                else
                {
                    oDsErr.Tables.Add(dtError);
                }
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "ValidateStartNumberForAutoGenBlocks", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }
                rsErr = exception.Message;
                iRet = -1;
            }
            return iRet;
        }

        /// <summary>
        /// Counts rows flagged IS_DELETED=1 for the template that also have a row in
        /// NGEN_TEMPLATE_MASTER. A failed query or an exception returns false, so the Generate
        /// overloads then skip the deleted-numbers prompt.
        /// </summary>
        public bool HasDeletedNumbers(int iTemplateId)
        {
            bool bResult = false;
            string[] sqlCommands = new string[1];
            DataSet oDsCount = new DataSet();
            string rsMsg = string.Empty;
            try
            {
                sqlCommands[0] = "*,SELECT COUNT(ND.TEMPLATE_ID) AS CNT FROM NGEN_NUMBER_DETAILS ND INNER JOIN NGEN_TEMPLATE_MASTER TM ON ND.TEMPLATE_ID=TM.TEMPLATE_ID WHERE ND.IS_DELETED=1 AND ND.TEMPLATE_ID=" + iTemplateId.ToString();

                if (this.oTools.GetData(this.oTools.Native, sqlCommands, ref oDsCount, ref rsMsg) == 1)
                {
                    if (oDsCount != null && oDsCount.Tables.Count > 0 && oDsCount.Tables[0].Rows.Count > 0 && Convert.ToInt32(oDsCount.Tables[0].Rows[0]["CNT"].ToString()) > 0)
                    {
                        bResult = true;
                    }
                }
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "HasDeletedNumbers", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }
            }
            finally
            {
                oDsCount = null;
                rsMsg = null;
                sqlCommands = null;
            }
            return bResult;
        }

        /// <summary>
        /// Reads the setting column for eMessageDialog from NGEN_MESSAGE_SETTING for this template
        /// and login. A stored 0, a missing row or a non-numeric value shows frmMappMessage; the
        /// answer sets bresult, and the form's don't-show-again value is saved. Any other stored
        /// value skips the dialog, sets bresult false and returns 1. After a prompt the return
        /// value is ExecuteSQL's result, and an error gives -1.
        /// </summary>
        public int ShowRememberMessage(bool bIsChkVisible, Enumerators.MessagesDialog.MessageType eMessageDialog, int iTemplate_id, ref bool bresult)
        {
            int iRet = -1;
            string[] sqlCommands = new string[1];
            string[] sResults = new string[1];
            DataSet oDsSetting = new DataSet();
            string rsMsg = string.Empty;
            string columnName = string.Empty;
            string message = string.Empty;
            int result = 0;
            try
            {
                // MessageMappColumn is indexed by the enum's integer value: column 0 gives the
                // settings column and column 1 the prompt text.
                columnName = Enumerators.MessagesDialog.MessageMappColumn[(int)eMessageDialog, 0];
                message = Enumerators.MessagesDialog.MessageMappColumn[(int)eMessageDialog, 1];
        
                sqlCommands[0] = "*,SELECT " + columnName + " FROM NGEN_MESSAGE_SETTING WHERE TMPL_ID =" + iTemplate_id.ToString() + " AND LOGIN_NAME = N'" + this.oTools.CompileSQL(this.oTools.LoginName) + "'";
                iRet = this.oTools.GetData(this.oTools.Native, sqlCommands, ref oDsSetting, ref rsMsg);
                if (iRet < 0)
                {
                    throw new Exception(rsMsg);
                }
                if ((oDsSetting != null) && (oDsSetting.Tables.Count > 0) && (oDsSetting.Tables[0].Rows.Count > 0))
                {
                    // TryParse leaves result at 0 when the value is null or not a number, which
                    // causes the prompt to be shown.
                    int.TryParse(oDsSetting.Tables[0].Rows[0][columnName].ToString(), out result);
                }
                else
                {
                    result = 0;
                }

                if (result == 0)
                {
                    frmMappMessage ofrmMappMessage = new frmMappMessage(bIsChkVisible, message);
                    ofrmMappMessage.ShowDialog();

                    // Only Yes and No change bresult. Any other button leaves the caller's value,
                    // which the Generate overloads start at false.
                    if (ofrmMappMessage.eButton == CustomMessageBoxButton.Yes)
                    {
                        bresult = true;
                    }
                    else if (ofrmMappMessage.eButton == CustomMessageBoxButton.No)
                    {
                        bresult = false;
                    }

                    // IF EXISTS picks update or insert in one statement, so the first prompt for a
                    // login and template creates the settings row.
                    sqlCommands[0] = "IF EXISTS (SELECT LOGIN_NAME FROM NGEN_MESSAGE_SETTING WHERE TMPL_ID=" + iTemplate_id.ToString() + " AND LOGIN_NAME = N'" + this.oTools.CompileSQL(this.oTools.LoginName) + "') UPDATE NGEN_MESSAGE_SETTING SET " + columnName + " = " + ofrmMappMessage.iMsgDontShowAgain.ToString() + " WHERE TMPL_ID=" + iTemplate_id.ToString() + " AND " + " LOGIN_NAME = N'" + this.oTools.CompileSQL(this.oTools.LoginName) + "' ELSE INSERT INTO NGEN_MESSAGE_SETTING (LOGIN_NAME,TMPL_ID," + columnName + ") VALUES (N'" + this.oTools.CompileSQL(this.oTools.LoginName) + "'," + iTemplate_id.ToString() + "," + ofrmMappMessage.iMsgDontShowAgain.ToString() + ")";
                    iRet = this.oTools.ExecuteSQL(this.oTools.Native, sqlCommands, ref sResults, ref rsMsg);
                    ofrmMappMessage.Dispose();
                }
                else
                {
                    iRet = 1;
                    bresult = false;
                }
            }
            catch (Exception exception)
            {
                iRet = -1;
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "ShowRememberMessage", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }
            }
            finally
            {
                sqlCommands = null;
                sResults = null;
                oDsSetting = null;
            }
            return iRet;
        }

        /// <summary>
        /// Tells the generator which object now owns the number. Returns 1 once it is recorded; a
        /// failure is logged and gives -1.
        /// </summary>
        public int Update_ObjectInfo(int iTemplate_id, string sGenNo, int iObjectId, Shared.NucleusEnumerators.Nucleus_Objects eObjType)
        {
            string rsMsg = string.Empty;
            int iRet = -1;
            try
            {
                Nucleus_GateWay.cNumberGenerator oGenerator = null;
                oGenerator = new Nucleus_GateWay.cNumberGenerator(ref this.oTools);

                // The number is trimmed and passed through CompileSQL, then handed to the gateway
                // together with the object type code and the object id.
                if (oGenerator.UpdateNumberGenerationStatus(this.oTools.CompileSQL(sGenNo.Trim()), (int)eObjType, iObjectId, ref rsMsg) != NucleusEnumerators.ReturnCode_Nucleus.Success)
                {
                    throw new Exception(rsMsg);
                }
                iRet = 1;
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "Update_ObjectInfo", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }
            }
            return iRet;
        }

        /// <summary>
        /// Matches on the object type code instead of the template, so every row with this number
        /// text and type is flagged, whatever its template. The return value and sErr follow the
        /// template overload.
        /// </summary>
        public int UpdateDeletedStatusOfGeneratedNumber(ObjectType eObjectType, string sGenNumber, int iStatus, ref string sErr)
        {
            string[] sqlCommands = new string[1];
            string[] sResults = new string[1];
            int iRet = -1;
            try
            {
                sqlCommands[0] = "UPDATE NGEN_NUMBER_DETAILS SET IS_DELETED=" + iStatus.ToString() + " WHERE OBJ_TYPE=" + ((int)eObjectType).ToString() + "  AND GEN_NO=N'" + this.oTools.CompileSQL(sGenNumber) + "'";
                
                iRet = this.oTools.ExecuteSQL(this.oTools.Native, sqlCommands, ref sResults, ref sErr);
                
                if (iRet == -1)
                {
                    sErr = MsgManager.GetMessage("M_7367") + sErr;
                }
            }
            catch (Exception exception)
            {
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, "UpdateDeletedStatusOfGeneratedNumber", "NumberGen", "NumberGenerator");
                }
                catch
                {
                }
                sErr = exception.Message;
                iRet = -1;
            }
            return iRet;
        }

        public int UpdateDeletedStatusOfGeneratedNumber(ObjectType eObjectType, string sGenNumber, int iStatus, int iObjectId, ref string sErr)
        {
            int iRet = 1;

            return iRet;
        }

        /// <summary>
        /// Builds a bracketed, comma-separated list of the table's column names from SYS.COLUMNS,
        /// leaving out rowguid. For example, columns ID, NAME and rowguid give '( ID,NAME )'. When
        /// no columns are found, the output keeps its passed value, and errors are reported only
        /// through sErr.
        /// </summary>
        public void IncludeColumnsInInsertQuery(string sTableName, ref string sColumnNameWithCommaSeperation, ref string sErr)
        {
            DataSet oDsColumns = new DataSet();
            string[] sqlCommands = new string[1];
            int iRet = -1;
            try
            {
                sqlCommands[0] = string.Format("*,SELECT NAME FROM SYS.COLUMNS WHERE OBJECT_NAME(OBJECT_ID) = N'{0}'", this.oTools.CompileSQL(sTableName));
                iRet = this.oTools.GetData(this.oTools.Native, sqlCommands, ref oDsColumns, ref sErr);
                if ((oDsColumns != null) && (oDsColumns.Tables.Count > 0) && (oDsColumns.Tables[0].Rows.Count > 0))
                {
                    // Only the exact lower-case name 'rowguid' is removed, and only its first
                    // occurrence.
                    List<object> list = (from rTemp in oDsColumns.Tables[0].AsEnumerable() select rTemp["NAME"]).ToList<object>();
                    if (list.Contains("rowguid"))
                    {
                        list.Remove("rowguid");
                    }
                    
                    sColumnNameWithCommaSeperation = string.Join<object>(",", list);
                    if (!string.IsNullOrWhiteSpace(sColumnNameWithCommaSeperation))
                    {
                        sColumnNameWithCommaSeperation = string.Format("( {0} )", sColumnNameWithCommaSeperation);
                    }
                }
            }
            catch (Exception exception)
            {
                sErr = exception.Message;
            }
            finally
            {
                oDsColumns = null;
            }
        }
    }
}
