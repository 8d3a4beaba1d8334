/*
 * Generates formatted numbers from stored numbering templates and maintains the data behind them
 * in MySQL: the templates, their LOV values, and the queries of WRENCH blocks. A caller first asks
 * a GetSchema* method for empty input tables, fills them, then passes the DataSet to the matching
 * operation. Database work goes through connections cloned from oTools.Native, and the operations
 * that make several changes do them in one transaction that commits only after every step has
 * succeeded. A number is built by reading the template's blocks in position order. AUTOGENERATE
 * blocks take their value from counters and the other blocks from caller values; the values are
 * joined with separators, the number is recorded and the counters are advanced. Errors come back
 * as Failed, with their message in rsErr.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MySqlConnector;
using Shared;
using ReturnCode_Nucleus = Shared.NucleusEnumerators.ReturnCode_Nucleus;

namespace Nucleus_GateWay
{
    /// <summary>
    /// The number-generation engine: makes and records numbers, keeps the LOV values of LOV blocks,
    /// runs the queries of WRENCH blocks and stores numbering templates. Every method returns
    /// Success or Failed with the error text in its ref string. GetSchema* methods create the
    /// input tables a caller fills (PROCESS_ID 1 ties detail rows to the INPUT_MAIN row).
    /// </summary>
    public class cNumberGenerator
    {
        /// <summary>
        /// Shared tools. Their Native connection is cloned for every connection opened here, and
        /// they also log errors and run the wrench queries, so every method that touches the
        /// database or logs depends on them.
        /// </summary>
        private Tools oTools;

        public cNumberGenerator(ref Tools roTools)
        {
            // The reference is kept as given and is never replaced by this class.
            oTools = roTools;
        }

        #region Schemas

        /// <summary>
        /// INPUT_MAIN (PROCESS_ID, TEMPLATE_ID, GEN_NO out), INPUT_BLOCK_DETAILS (PROCESS_ID,
        /// BLOCK_ID, BLOCK_VALUE), INPUT_DEPENDENT_DETAILS (PROCESS_ID, BLOCK_ID, ORDER_ID,
        /// TRANS_TYPE_CODE), GENERATED_NUMBERS (GEN_NO out, bulk only).
        /// </summary>
        public ReturnCode_Nucleus GetSchemaGenerateNumber(ref DataSet roDs, ref string rsErr)
        {
            // roDs is replaced by a new DataSet, so any tables the caller had in it are lost.
            // GEN_NO is output only, and GENERATED_NUMBERS is filled only by a bulk run.
            roDs = new DataSet();
            AddTable(roDs, "INPUT_MAIN", "PROCESS_ID", typeof(int), "TEMPLATE_ID", typeof(int), "GEN_NO", typeof(string));
            AddTable(roDs, "INPUT_BLOCK_DETAILS", "PROCESS_ID", typeof(int), "BLOCK_ID", typeof(int), "BLOCK_VALUE", typeof(string));
            // A row whose ORDER_ID and TRANS_TYPE_CODE are both set lets an AUTOGENERATE block
            // draw from the range reserved for that order and transmittal type. If BLOCK_ID is
            // empty or 0, the row applies to any such block (see NextValue).
            AddTable(roDs, "INPUT_DEPENDENT_DETAILS", "PROCESS_ID", typeof(int), "BLOCK_ID", typeof(int), "ORDER_ID", typeof(int), "TRANS_TYPE_CODE", typeof(string));
            AddTable(roDs, "GENERATED_NUMBERS", "GEN_NO", typeof(string));
            return ReturnCode_Nucleus.Success;
        }

        /// <summary>
        /// INPUT_MAIN (PROCESS_ID, TEMPLATE_ID, BLOCK_ID, GEN_NO out), INPUT_BLOCK_DETAILS (the
        /// values of the blocks the block depends on), INPUT_DEPENDENT_DETAILS (order and
        /// transmittal type).
        /// </summary>
        public ReturnCode_Nucleus GetSchemaNextAutoNumber(ref DataSet roDs, ref string rsErr)
        {
            roDs = new DataSet();
            // BLOCK_ID may be left empty; GetNextAutoNumber then previews the template's last
            // AUTOGENERATE block. GEN_NO receives the preview.
            AddTable(roDs, "INPUT_MAIN", "PROCESS_ID", typeof(int), "TEMPLATE_ID", typeof(int), "BLOCK_ID", typeof(int), "GEN_NO", typeof(string));
            AddTable(roDs, "INPUT_BLOCK_DETAILS", "PROCESS_ID", typeof(int), "BLOCK_ID", typeof(int), "BLOCK_VALUE", typeof(string));
            AddTable(roDs, "INPUT_DEPENDENT_DETAILS", "PROCESS_ID", typeof(int), "BLOCK_ID", typeof(int), "ORDER_ID", typeof(int), "TRANS_TYPE_CODE", typeof(string));
            return ReturnCode_Nucleus.Success;
        }

        /// <summary>
        /// INPUT_MAIN (PROCESS_ID, TEMPLATE_ID, BLOCK_ID), INPUT_BLOCK_DETAILS (PROCESS_ID,
        /// BLOCK_ID, BLOCK_VALUE) with the values of the blocks the LOV block depends on.
        /// </summary>
        public ReturnCode_Nucleus GetSchemaGetLOVDetails(ref DataSet roDs, ref string rsErr)
        {
            roDs = new DataSet();
            // BLOCK_VALUE rows narrow the list. Each given (block, value) pair must be among a
            // stored value's dependent rows for that value to be returned.
            AddTable(roDs, "INPUT_MAIN", "PROCESS_ID", typeof(int), "TEMPLATE_ID", typeof(int), "BLOCK_ID", typeof(int));
            AddTable(roDs, "INPUT_BLOCK_DETAILS", "PROCESS_ID", typeof(int), "BLOCK_ID", typeof(int), "BLOCK_VALUE", typeof(string));
            return ReturnCode_Nucleus.Success;
        }

        /// <summary>
        /// Mode 0 (add): INPUT_MAIN (PROCESS_ID, TEMPLATE_ID, BLOCK_ID, VALUE, DESCRIPTION,
        /// NGEN_LIST_ID out) and INPUT_DEPENDENT_BLOCK_DETAILS (PROCESS_ID, BLOCK_ID, VALUE);
        /// 1 (edit): INPUT_MAIN (PROCESS_ID, NGEN_LIST_ID, VALUE, DESCRIPTION);
        /// 2 (delete): INPUT_MAIN (PROCESS_ID, NGEN_LIST_ID).
        /// </summary>
        public ReturnCode_Nucleus GetSchemaManageLOV(int iMode, ref DataSet roDs, ref string rsErr)
        {
            roDs = new DataSet();
            // Each mode gets only the columns its branch of ManageLOV reads. An unknown mode
            // leaves roDs as an empty DataSet and fails.
            if (iMode == (int)NucleusEnumerators.Operation.ADD)
            {
                // NGEN_LIST_ID is filled in by ManageLOV after a successful add.
                AddTable(roDs, "INPUT_MAIN", "PROCESS_ID", typeof(int), "TEMPLATE_ID", typeof(int), "BLOCK_ID", typeof(int), "VALUE", typeof(string), "DESCRIPTION", typeof(string), "NGEN_LIST_ID", typeof(int));
                // The dependent values stored with the new value. A duplicate is judged against
                // this exact set of pairs.
                AddTable(roDs, "INPUT_DEPENDENT_BLOCK_DETAILS", "PROCESS_ID", typeof(int), "BLOCK_ID", typeof(int), "VALUE", typeof(string));
            }
            else if (iMode == (int)NucleusEnumerators.Operation.EDIT)
            {
                AddTable(roDs, "INPUT_MAIN", "PROCESS_ID", typeof(int), "NGEN_LIST_ID", typeof(int), "VALUE", typeof(string), "DESCRIPTION", typeof(string));
            }
            else if (iMode == (int)NucleusEnumerators.Operation.DELETE)
            {
                AddTable(roDs, "INPUT_MAIN", "PROCESS_ID", typeof(int), "NGEN_LIST_ID", typeof(int));
            }
            else
            {
                rsErr = "Invalid LOV operation " + iMode.ToString() + ".";
                return ReturnCode_Nucleus.Failed;
            }
            return ReturnCode_Nucleus.Success;
        }

        /// <summary>
        /// INPUT_MAIN (PROCESS_ID, TEMPLATE_ID, BLOCK_ID), INPUT_BLOCK_DETAILS (PROCESS_ID,
        /// BLOCK_ID, BLOCK_VALUE) with the dependent blocks' values for a dependent block.
        /// </summary>
        public ReturnCode_Nucleus GetSchemaWrenchValues(ref DataSet roDs, ref string rsErr)
        {
            roDs = new DataSet();
            // The values of the blocks whose codes appear as <#BLOCK_CODE#> tags in a dependent
            // block's DEPENDENT_QUERY.
            AddTable(roDs, "INPUT_MAIN", "PROCESS_ID", typeof(int), "TEMPLATE_ID", typeof(int), "BLOCK_ID", typeof(int));
            AddTable(roDs, "INPUT_BLOCK_DETAILS", "PROCESS_ID", typeof(int), "BLOCK_ID", typeof(int), "BLOCK_VALUE", typeof(string));
            return ReturnCode_Nucleus.Success;
        }

        /// <summary>
        /// Process 2 (delete): INPUT_MAIN (PROCESS_ID, TMPL_ID).
        /// Process 0 (add) and 1 (update): INPUT_MAIN (PROCESS_ID, TMPL_ID - the template to update,
        /// or the new id on return from an add -, TEMPLATE_CODE, TEMPLATE_DESC, MODULE_ID);
        /// INPUT_TEMPLATE_DETAILS, one row per block (BLOCK_ID, POSITION, DISPLAY_ORDER,
        /// IS_INDEPENDENT, START_NO, END_NO, NEXT_NO, SEPERATOR, DEPENDENT_QUERY, MAPPING_FIELD,
        /// REVERSE_MAPPING_FIELD); INPUT_BLOCK_LINKS, one row per link (BLOCK_ID = the dependent
        /// block, DEPENDENT_BLOCK_ID = the block it depends on). NO_OF_BLOCKS is the number of
        /// INPUT_TEMPLATE_DETAILS rows.
        /// </summary>
        public ReturnCode_Nucleus GetSchemaManageNumberingTemplate(int iProcessId, ref DataSet roDs, ref string rsErr)
        {
            roDs = new DataSet();
            // Delete needs only the id. Add and update share one layout: TMPL_ID is read only by
            // update, and add writes the new id back into it.
            if (iProcessId == 2)
            {
                AddTable(roDs, "INPUT_MAIN", "PROCESS_ID", typeof(int), "TMPL_ID", typeof(int));
            }
            else if (iProcessId == 0 || iProcessId == 1)
            {
                AddTable(roDs, "INPUT_MAIN", "PROCESS_ID", typeof(int), "TMPL_ID", typeof(int), "TEMPLATE_CODE", typeof(string), "TEMPLATE_DESC", typeof(string), "MODULE_ID", typeof(int));
                // START_NO, END_NO and NEXT_NO are Int64, as NextValue reads them. SEPERATOR is a
                // code that MakeNumber turns into text; an empty or negative code means no
                // separator after that block.
                AddTable(roDs, "INPUT_TEMPLATE_DETAILS", "BLOCK_ID", typeof(int), "POSITION", typeof(int), "DISPLAY_ORDER", typeof(int), "IS_INDEPENDENT", typeof(int),
                    "START_NO", typeof(long), "END_NO", typeof(long), "NEXT_NO", typeof(long), "SEPERATOR", typeof(int), "DEPENDENT_QUERY", typeof(string),
                    "MAPPING_FIELD", typeof(string), "REVERSE_MAPPING_FIELD", typeof(string));
                AddTable(roDs, "INPUT_BLOCK_LINKS", "BLOCK_ID", typeof(int), "DEPENDENT_BLOCK_ID", typeof(int));
            }
            else
            {
                rsErr = "Invalid template operation " + iProcessId.ToString() + ".";
                return ReturnCode_Nucleus.Failed;
            }
            return ReturnCode_Nucleus.Success;
        }

        #endregion

        #region Numbers

        /// <summary>
        /// Makes one number of INPUT_MAIN's template from the blocks' values, records it and
        /// advances the counters, in one transaction; the number goes to INPUT_MAIN.GEN_NO.
        /// iCounter is how many numbers a looping caller has made before this one: the stored
        /// counters already count them, so the loop gets consecutive numbers.
        /// </summary>
        public ReturnCode_Nucleus GenerateNumber(ref DataSet roDs, ref string rsErr, int iCounter)
        {
            // A single number is a run of count one without the GENERATED_NUMBERS output, so the
            // input DataSet need not contain that table.
            return Generate(roDs, 1, false, ref rsErr);
        }

        /// <summary>
        /// Makes iCount consecutive numbers in one transaction into GENERATED_NUMBERS, in order.
        /// </summary>
        public ReturnCode_Nucleus GenerateNumberBulk(ref DataSet roDs, int iCount, ref string rsErr, int iCounter)
        {
            // An iCount below 1 fails before any database work. The last number also goes to
            // INPUT_MAIN.GEN_NO. Because all the numbers share one transaction, a single failure,
            // such as a used-up range or a duplicate, stores none of them.
            return Generate(roDs, iCount, true, ref rsErr);
        }

        /// <summary>
        /// The value one AUTOGENERATE block (INPUT_MAIN.BLOCK_ID; the template's last one when
        /// empty) gets from the next GenerateNumber with the same iCounter, into INPUT_MAIN.GEN_NO.
        /// Nothing is consumed.
        /// </summary>
        public ReturnCode_Nucleus GetNextAutoNumber(ref DataSet roDs, ref string rsErr, int iCounter)
        {
            try
            {
                // Only the first INPUT_MAIN row is used.
                DataRow oMain = roDs.Tables["INPUT_MAIN"].Rows[0];
                int iTemplateId = Convert.ToInt32(oMain["TEMPLATE_ID"]);
                // An empty BLOCK_ID is read as 0, which lets the search below take any
                // AUTOGENERATE block.
                int iBlockId = oMain["BLOCK_ID"] == DBNull.Value ? 0 : Convert.ToInt32(oMain["BLOCK_ID"]);
                using (MySqlConnection oCon = Connect())
                {
                    // The blocks are read without a transaction, so no rows are locked. The value
                    // returned is a preview, not a reservation.
                    DataTable oBlocks = ReadBlocks(oCon, null, iTemplateId);
                    // Among the AUTOGENERATE blocks in POSITION order, this takes the last one, or
                    // the one whose id matches BLOCK_ID. Example: with auto blocks at positions 2
                    // and 4 and BLOCK_ID empty, the block at position 4 is used.
                    DataRow oBlock = oBlocks.AsEnumerable().LastOrDefault(r => IsAuto(r) && (iBlockId <= 0 || Convert.ToInt32(r["BLOCK_ID"]) == iBlockId));
                    if (oBlock == null)
                    {
                        // Naming a block that is not an AUTOGENERATE block of the template is an
                        // error. A template with no such block at all just yields an empty GEN_NO.
                        if (iBlockId > 0)
                            throw new Exception("Block " + iBlockId.ToString() + " is not an autogenerated block of template " + iTemplateId.ToString() + ".");
                        oMain["GEN_NO"] = "";
                        return ReturnCode_Nucleus.Success;
                    }
                    long lNumber = 0;
                    string sKey = "", sValue = "";
                    // With a null transaction, NextValue reads the counter row without FOR UPDATE.
                    // lNumber and sKey are discarded because nothing is advanced. Values of
                    // earlier auto blocks are not computed here, so a dependent block builds its
                    // key only from what the caller put in INPUT_BLOCK_DETAILS.
                    NextValue(oCon, null, iTemplateId, oBlock, InputValues(roDs), roDs.Tables["INPUT_DEPENDENT_DETAILS"], ref lNumber, ref sKey, ref sValue);
                    oMain["GEN_NO"] = sValue;
                }
                return ReturnCode_Nucleus.Success;
            }
            catch (Exception ex)
            {
                return Fail(ex, "GetNextAutoNumber", ref rsErr);
            }
        }

        /// <summary>
        /// Records the object that owns the number: its object type and id on the number's row.
        /// sGenNo comes escaped for a SQL literal (quotes doubled), as the callers send it.
        /// </summary>
        public ReturnCode_Nucleus UpdateNumberGenerationStatus(string sGenNo, int iObjType, int iObjectId, ref string rsErr)
        {
            try
            {
                // Undoes the quote doubling so the plain text can be bound as a parameter:
                // A''B-001 becomes A'B-001.
                string sNumber = (sGenNo ?? "").Replace("''", "'");
                using (MySqlConnection oCon = Connect())
                {
                    // The match is on GEN_NO alone, across all templates. If several templates
                    // produced the same text, each of their rows is updated.
                    int iRows = Command(oCon, null, "UPDATE NGEN_NUMBER_DETAILS SET OBJ_TYPE = @type, OBJECT_ID = @id WHERE GEN_NO = @no",
                        "@type", iObjType, "@id", iObjectId, "@no", sNumber).ExecuteNonQuery();
                    // Zero rows means no recorded number has this text, and that is reported as an
                    // error.
                    if (iRows == 0)
                        throw new Exception("The number " + sNumber + " was not generated.");
                }
                return ReturnCode_Nucleus.Success;
            }
            catch (Exception ex)
            {
                return Fail(ex, "UpdateNumberGenerationStatus", ref rsErr);
            }
        }

        /// <summary>
        /// Tables[0] (GEN_NO): the template's numbers marked deleted. roDs is replaced.
        /// </summary>
        public ReturnCode_Nucleus GetDeletedNumbers(int iTemplateId, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                using (MySqlConnection oCon = Connect())
                {
                    DataSet oDs = new DataSet();
                    // roDs is assigned only after the query has succeeded, so on failure the
                    // caller's DataSet is left as it was.
                    oDs.Tables.Add(Fill(Command(oCon, null, "SELECT GEN_NO FROM NGEN_NUMBER_DETAILS WHERE TEMPLATE_ID = @tmpl AND IS_DELETED = 1 ORDER BY GEN_NO", "@tmpl", iTemplateId)));
                    roDs = oDs;
                }
                return ReturnCode_Nucleus.Success;
            }
            catch (Exception ex)
            {
                return Fail(ex, "GetDeletedNumbers", ref rsErr);
            }
        }

        /// <summary>
        /// The shared body of GenerateNumber and GenerateNumberBulk. bBulk only decides whether
        /// GENERATED_NUMBERS is filled and which name is logged.
        /// </summary>
        private ReturnCode_Nucleus Generate(DataSet oDs, int iCount, bool bBulk, ref string rsErr)
        {
            try
            {
                DataRow oMain = oDs.Tables["INPUT_MAIN"].Rows[0];
                int iTemplateId = Convert.ToInt32(oMain["TEMPLATE_ID"]);
                // The count is checked before a connection is opened.
                if (iCount < 1)
                    throw new Exception("The count of numbers must be at least 1.");
                // The connection and the transaction are disposed on every path. Leaving this
                // block without Commit rolls back every number and counter change made so far.
                using (MySqlConnection oCon = Connect())
                using (MySqlTransaction oTrans = oCon.BeginTransaction())
                {
                    // ExecuteScalar returns null when there is no template row. The module id it
                    // finds is stored as the OBJ_TYPE of each new number.
                    object oModule = Command(oCon, oTrans, "SELECT MODULE_ID FROM NGEN_TEMPLATE_MASTER WHERE TEMPLATE_ID = @tmpl", "@tmpl", iTemplateId).ExecuteScalar();
                    if (oModule == null)
                        throw new Exception("The numbering template " + iTemplateId.ToString() + " does not exist.");
                    List<string> oNumbers = new List<string>();
                    // Each MakeNumber call re-reads the blocks and counters inside the same
                    // transaction, so it sees the counters the previous call advanced. Example:
                    // with NEXT_NO 41 and iCount 3, the numbers use 41, 42 and 43, and NEXT_NO
                    // ends at 44.
                    for (int i = 0; i < iCount; i++)
                        oNumbers.Add(MakeNumber(oCon, oTrans, iTemplateId, oModule, oDs));
                    // The commit happens before the DataSet is touched, so GEN_NO and
                    // GENERATED_NUMBERS receive only numbers that were stored.
                    oTrans.Commit();
                    oMain["GEN_NO"] = oNumbers[oNumbers.Count - 1];
                    if (bBulk)
                    {
                        foreach (string sNo in oNumbers)
                            oDs.Tables["GENERATED_NUMBERS"].Rows.Add(sNo);
                    }
                    // AcceptChanges leaves the written GEN_NO and the output rows in the Unchanged
                    // state.
                    oDs.AcceptChanges();
                }
                return ReturnCode_Nucleus.Success;
            }
            catch (Exception ex)
            {
                return Fail(ex, bBulk ? "GenerateNumberBulk" : "GenerateNumber", ref rsErr);
            }
        }

        /// <summary>
        /// Builds, stores and counts one number inside the caller's transaction.
        /// </summary>
        private string MakeNumber(MySqlConnection oCon, MySqlTransaction oTrans, int iTemplateId, object oModule, DataSet oDs)
        {
            // Inside the transaction, FOR UPDATE locks the template's detail rows until commit.
            // Concurrent generations of the same template therefore wait instead of reading the
            // same NEXT_NO.
            DataTable oBlocks = ReadBlocks(oCon, oTrans, iTemplateId);
            if (oBlocks.Rows.Count == 0)
                throw new Exception("The numbering template " + iTemplateId.ToString() + " has no blocks.");
            // Built fresh for each number from the caller's values. As the loop runs, it also
            // receives the value of each auto block already made, so a later dependent block can
            // key on an earlier auto block's value.
            Dictionary<int, string> oValues = InputValues(oDs);
            // Counter moves are only collected here. They are written after the number has proved
            // new, and together with it.
            List<object[]> oAdvance = new List<object[]>();
            string sNumber = "";
            // Used only to turn a block's SEPERATOR code into its text.
            NumberGenerator.NumberGen oNumberGen = new NumberGenerator.NumberGen(ref oTools);
            for (int i = 0; i < oBlocks.Rows.Count; i++)
            {
                DataRow oBlock = oBlocks.Rows[i];
                int iBlockId = Convert.ToInt32(oBlock["BLOCK_ID"]);
                string sValue;
                if (IsAuto(oBlock))
                {
                    long lNumber = 0;
                    string sKey = "";
                    sValue = "";
                    NextValue(oCon, oTrans, iTemplateId, oBlock, oValues, oDs.Tables["INPUT_DEPENDENT_DETAILS"], ref lNumber, ref sKey, ref sValue);
                    oValues[iBlockId] = sValue;
                    // Each entry holds the block, its counter key, and the next value to store,
                    // which is the number just used plus one.
                    oAdvance.Add(new object[] { iBlockId, sKey, lNumber + 1 });
                }
                else
                {
                    // A non-auto block takes the caller's value as given; a missing value adds
                    // nothing to the number.
                    sValue = oValues.ContainsKey(iBlockId) ? oValues[iBlockId] : "";
                }
                sNumber += sValue;
                // A separator follows every block except the last, when its code is set and not
                // negative. Example: values ABC, XY and 00042, with codes on the first two blocks
                // that map to '-', give ABC-XY-00042.
                if (i < oBlocks.Rows.Count - 1 && oBlock["SEPERATOR"] != DBNull.Value && Convert.ToInt32(oBlock["SEPERATOR"]) >= 0)
                {
                    string sSeperator = "";
                    oNumberGen.GetBlock_Seperator(Convert.ToInt32(oBlock["SEPERATOR"]), ref sSeperator);
                    sNumber += sSeperator;
                }
            }

            // Within one template a number text may exist only once. The check runs while the
            // template's block rows are locked; a duplicate throws and rolls back the whole run.
            if (Convert.ToInt32(Command(oCon, oTrans, "SELECT COUNT(*) FROM NGEN_NUMBER_DETAILS WHERE TEMPLATE_ID = @tmpl AND GEN_NO = @no", "@tmpl", iTemplateId, "@no", sNumber).ExecuteScalar()) > 0)
                throw new Exception("The number " + sNumber + " has already been generated with this template.");
            // OBJ_TYPE starts out as the template's MODULE_ID; UpdateNumberGenerationStatus later
            // sets the owner's type and id.
            Command(oCon, oTrans, "INSERT INTO NGEN_NUMBER_DETAILS (TEMPLATE_ID, GEN_NO, IS_DELETED, OBJ_TYPE) VALUES (@tmpl, @no, 0, @type)",
                "@tmpl", iTemplateId, "@no", sNumber, "@type", oModule).ExecuteNonQuery();

            foreach (object[] oStep in oAdvance)
            {
                // An empty key means the block counts with its template detail's NEXT_NO. Any
                // other key has its own row in NGEN_AUTO_COUNTERS, which the upsert creates on the
                // key's first use.
                if ((string)oStep[1] == "")
                    Command(oCon, oTrans, "UPDATE NGEN_TEMPLATE_DETAILS SET NEXT_NO = @next WHERE TEMPLATE_ID = @tmpl AND BLOCK_ID = @blk",
                        "@next", oStep[2], "@tmpl", iTemplateId, "@blk", oStep[0]).ExecuteNonQuery();
                else
                    Command(oCon, oTrans, "INSERT INTO NGEN_AUTO_COUNTERS (TEMPLATE_ID, BLOCK_ID, COUNTER_KEY, NEXT_NO) VALUES (@tmpl, @blk, @key, @next) ON DUPLICATE KEY UPDATE NEXT_NO = @next",
                        "@tmpl", iTemplateId, "@blk", oStep[0], "@key", oStep[1], "@next", oStep[2]).ExecuteNonQuery();
            }
            return sNumber;
        }

        /// <summary>
        /// The next value of one AUTOGENERATE block: its counter's next number (the range start
        /// when none was handed out yet), within the range, padded to LENGTH, or the
        /// n-th pre-defined value. The counter is the template detail's NEXT_NO, or a row of
        /// NGEN_AUTO_COUNTERS keyed by the order and transmittal type (when a reserved range
        /// exists for them) and, for a dependent block, by the values of the blocks it depends on.
        /// </summary>
        private void NextValue(MySqlConnection oCon, MySqlTransaction oTrans, int iTemplateId, DataRow oBlock, Dictionary<int, string> oValues, DataTable oDependent,
            ref long rlNumber, ref string rsKey, ref string rsValue)
        {
            int iBlockId = Convert.ToInt32(oBlock["BLOCK_ID"]);
            // An empty START_NO counts as 0.
            long lStart = oBlock["START_NO"] == DBNull.Value ? 0 : Convert.ToInt64(oBlock["START_NO"]);
            string sKey = "";

            if (oDependent != null)
            {
                // The first dependent-details row that applies to this block and has a reserved
                // range wins. Rows lacking an order or a transmittal type are ignored.
                foreach (DataRow oRow in oDependent.Rows)
                {
                    if (oRow["ORDER_ID"] == DBNull.Value || oRow["TRANS_TYPE_CODE"] == DBNull.Value || oRow["TRANS_TYPE_CODE"].ToString() == "")
                        continue;
                    if (oRow["BLOCK_ID"] != DBNull.Value && Convert.ToInt32(oRow["BLOCK_ID"]) > 0 && Convert.ToInt32(oRow["BLOCK_ID"]) != iBlockId)
                        continue;
                    // Looks up the range reserved for this order, transmittal type, template and
                    // block.
                    DataTable oRange = Fill(Command(oCon, oTrans, "SELECT START_SERIAL_NO FROM ORDER_TRANS_AUTO_GEN_VALUES WHERE ORDER_ID = @ord AND TRANS_TYPE_CODE = @trans AND NUM_TEMPLATE_ID = @tmpl AND BLK_ID = @blk",
                        "@ord", Convert.ToInt32(oRow["ORDER_ID"]), "@trans", oRow["TRANS_TYPE_CODE"].ToString(), "@tmpl", iTemplateId, "@blk", iBlockId));
                    if (oRange.Rows.Count > 0)
                    {
                        // A reserved start replaces the block's START_NO. An empty reserved start
                        // keeps START_NO, but the counter key still changes.
                        if (oRange.Rows[0][0] != DBNull.Value)
                            lStart = Convert.ToInt64(oRange.Rows[0][0]);
                        // Example: order 12 with type TR gives the key O12=2:TR;.
                        sKey = "O" + KeyPart(oRow["ORDER_ID"].ToString(), oRow["TRANS_TYPE_CODE"].ToString());
                        break;
                    }
                }
            }

            // An empty IS_INDEPENDENT counts as independent. A dependent block keeps a separate
            // counter for each combination of its linked blocks' values.
            if (Convert.ToInt32(oBlock["IS_INDEPENDENT"] == DBNull.Value ? 1 : oBlock["IS_INDEPENDENT"]) == 0)
            {
                // Ordered by block id, so the same values always produce the same key.
                DataTable oLinks = Fill(Command(oCon, oTrans, "SELECT DEPENDENT_BLOCK_ID FROM NGEN_BLOCK_LINKS WHERE TEMPLATE_ID = @tmpl AND BLOCK_ID = @blk ORDER BY DEPENDENT_BLOCK_ID",
                    "@tmpl", iTemplateId, "@blk", iBlockId));
                foreach (DataRow oLink in oLinks.Rows)
                {
                    int iDep = Convert.ToInt32(oLink[0]);
                    // Example: a block depending on block 5 with value NY adds D5=2:NY;, and
                    // together with the order part the key is O12=2:TR;D5=2:NY;. A missing value
                    // adds D5=0:;.
                    sKey += "D" + KeyPart(iDep.ToString(), oValues.ContainsKey(iDep) ? oValues[iDep] : "");
                }
            }

            object oNext;
            // With no order range and no dependence, the counter is the NEXT_NO read with the
            // block. Otherwise the keyed counter row is read, locked when inside a transaction,
            // and a key not yet stored gives null.
            if (sKey == "")
                oNext = oBlock["NEXT_NO"];
            else
                oNext = Command(oCon, oTrans, "SELECT NEXT_NO FROM NGEN_AUTO_COUNTERS WHERE TEMPLATE_ID = @tmpl AND BLOCK_ID = @blk AND COUNTER_KEY = @key" + (oTrans != null ? " FOR UPDATE" : ""),
                    "@tmpl", iTemplateId, "@blk", iBlockId, "@key", sKey).ExecuteScalar();
            // The start wins when the counter lies below it. With START_NO 100, an empty NEXT_NO
            // or a NEXT_NO of 57 gives 100, and a NEXT_NO of 140 gives 140.
            long lNumber = (oNext == null || oNext == DBNull.Value) ? lStart : Math.Max(Convert.ToInt64(oNext), lStart);

            // END_NO is inclusive: with END_NO 999, the number 999 is allowed and 1000 throws.
            if (oBlock["END_NO"] != DBNull.Value && lNumber > Convert.ToInt64(oBlock["END_NO"]))
                throw new Exception("The block " + oBlock["BLOCK_CODE"].ToString() + " has no numbers left: " + lNumber.ToString() + " is past its end number " + oBlock["END_NO"].ToString() + ".");

            // A PRE-DEFINED block uses the number as a 1-based position in its value list ordered
            // by BLOCK_LOV_ID, so 3 picks the third value. A start of 0 with no counter gives 0,
            // which throws.
            if (oBlock["DATA_TYPE"].ToString().ToUpper() == "PRE-DEFINED")
            {
                DataTable oLov = Fill(Command(oCon, oTrans, "SELECT LOV_VALUE FROM BLOCK_PREDEFINED_LOV WHERE BLOCK_ID = @blk ORDER BY BLOCK_LOV_ID", "@blk", iBlockId));
                if (lNumber < 1 || lNumber > oLov.Rows.Count)
                    throw new Exception("The block " + oBlock["BLOCK_CODE"].ToString() + " has no pre-defined value number " + lNumber.ToString() + ".");
                rsValue = oLov.Rows[(int)lNumber - 1][0].ToString();
            }
            else
            {
                int iLength = oBlock["LENGTH"] == DBNull.Value ? 0 : Convert.ToInt32(oBlock["LENGTH"]);
                // With LENGTH 5, the number 42 becomes 00042. A number with more digits than
                // LENGTH is not cut, and an empty or zero LENGTH gives the plain digits.
                rsValue = lNumber.ToString().PadLeft(iLength, '0');
            }
            // The ref outputs are set only at the end, so when an exception is thrown they keep
            // the values the caller passed in.
            rlNumber = lNumber;
            rsKey = sKey;
        }

        /// <summary>
        /// The template's blocks in POSITION order; inside a transaction their detail rows are
        /// locked until it ends.
        /// </summary>
        private DataTable ReadBlocks(MySqlConnection oCon, MySqlTransaction oTrans, int iTemplateId)
        {
            // Each detail row is joined with its block master row to get the code, type, length
            // and data type. A detail without a master row is left out of the template's blocks.
            return Fill(Command(oCon, oTrans, "SELECT TD.BLOCK_ID, TD.POSITION, TD.IS_INDEPENDENT, TD.START_NO, TD.END_NO, TD.NEXT_NO, TD.SEPERATOR, " +
                "BM.BLOCK_CODE, BM.BLOCK_TYPE, BM.LENGTH, BM.DATA_TYPE FROM NGEN_TEMPLATE_DETAILS TD INNER JOIN NGEN_BLOCK_MASTER BM ON TD.BLOCK_ID = BM.BLOCK_ID " +
                "WHERE TD.TEMPLATE_ID = @tmpl ORDER BY TD.POSITION" + (oTrans != null ? " FOR UPDATE" : ""), "@tmpl", iTemplateId));
        }

        /// <summary>
        /// A case-insensitive test of BLOCK_TYPE. A block of any other type is filled from the
        /// caller's values.
        /// </summary>
        private static bool IsAuto(DataRow oBlock)
        {
            return oBlock["BLOCK_TYPE"].ToString().ToUpper() == "AUTOGENERATE";
        }

        /// <summary>
        /// A later row for the same BLOCK_ID overwrites an earlier one. Deleted rows and rows
        /// without a block are skipped, and a null BLOCK_VALUE becomes an empty string.
        /// </summary>
        private static Dictionary<int, string> InputValues(DataSet oDs)
        {
            Dictionary<int, string> oValues = new Dictionary<int, string>();
            if (oDs.Tables.Contains("INPUT_BLOCK_DETAILS"))
            {
                foreach (DataRow oRow in oDs.Tables["INPUT_BLOCK_DETAILS"].Rows)
                {
                    if (oRow.RowState != DataRowState.Deleted && oRow["BLOCK_ID"] != DBNull.Value)
                        oValues[Convert.ToInt32(oRow["BLOCK_ID"])] = oRow["BLOCK_VALUE"].ToString();
                }
            }
            return oValues;
        }

        /// <summary>
        /// The value's length is written before it, so a value holding '=', ':' or ';' cannot make
        /// two different inputs give the same key. Example: name 7 with value A;B gives 7=3:A;B;.
        /// </summary>
        private static string KeyPart(string sName, string sValue)
        {
            return sName + "=" + sValue.Length.ToString() + ":" + sValue + ";";
        }

        #endregion

        #region LOV values

        /// <summary>
        /// Tables[0] (VALUE, DESCRIPTION, NGEN_LIST_ID, TEMPLATE_ID): the values of the LOV block
        /// stored for the given values of the blocks it depends on; VALUE is an Int32 for a
        /// Numeric block. roOutput is replaced.
        /// </summary>
        public ReturnCode_Nucleus GetLOVDetails(ref DataSet roInput, ref DataSet roOutput, ref string rsErr)
        {
            try
            {
                DataRow oMain = roInput.Tables["INPUT_MAIN"].Rows[0];
                int iTemplateId = Convert.ToInt32(oMain["TEMPLATE_ID"]);
                // BLOCK_ID must be set; an empty value fails the conversion and the call.
                int iBlockId = Convert.ToInt32(oMain["BLOCK_ID"]);
                using (MySqlConnection oCon = Connect())
                {
                    // A block without a master row gives an empty string here and is treated as
                    // text.
                    bool bNumeric = Convert.ToString(Command(oCon, null, "SELECT DATA_TYPE FROM NGEN_BLOCK_MASTER WHERE BLOCK_ID = @blk", "@blk", iBlockId).ExecuteScalar()).ToUpper() == "NUMERIC";
                    // The command is created without text so that the loop below can add one
                    // parameter pair per dependent value before the text is set.
                    MySqlCommand oCmd = Command(oCon, null, "", "@tmpl", iTemplateId, "@blk", iBlockId);
                    string sSql = "SELECT L.VALUE, L.DESCRIPTION, L.NGEN_LIST_ID, L.TEMPLATE_ID FROM NGEN_LIST_VALUES L WHERE L.TEMPLATE_ID = @tmpl AND L.BLOCK_ID = @blk";
                    int i = 0;
                    // Each given dependent value adds an EXISTS clause that requires it. Example:
                    // {5: NY, 8: A} requires dependent rows (5, NY) and (8, A); any extra
                    // dependent rows a value has do not exclude it.
                    foreach (KeyValuePair<int, string> oDep in DependentValues(roInput.Tables["INPUT_BLOCK_DETAILS"], "BLOCK_VALUE"))
                    {
                        sSql += " AND EXISTS (SELECT 1 FROM NGEN_LIST_DEPENDENT_VALUES D WHERE D.NGEN_LIST_ID = L.NGEN_LIST_ID AND D.BLOCK_ID = @db" + i + " AND D.VALUE = @dv" + i + ")";
                        oCmd.Parameters.AddWithValue("@db" + i, oDep.Key);
                        oCmd.Parameters.AddWithValue("@dv" + i, oDep.Value);
                        i++;
                    }
                    oCmd.CommandText = sSql + " ORDER BY L.NGEN_LIST_ID";
                    DataTable oRead = Fill(oCmd);

                    DataTable oTable = new DataTable("LOV_DETAILS");
                    // The VALUE column is Int32 for a Numeric block and text otherwise.
                    oTable.Columns.Add("VALUE", bNumeric ? typeof(int) : typeof(string));
                    oTable.Columns.Add("DESCRIPTION", typeof(string));
                    oTable.Columns.Add("NGEN_LIST_ID", typeof(int));
                    oTable.Columns.Add("TEMPLATE_ID", typeof(int));
                    // Duplicates are judged on the text of the converted value, ignoring case. For
                    // a Numeric block, 007 and 7 both become 7, and only the first is kept.
                    HashSet<string> oSeen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    // Numeric values sort by number and text values sort ignoring case. OrderBy is
                    // stable, so among equal values the row read first, the one with the lowest
                    // NGEN_LIST_ID, is the one kept.
                    IEnumerable<DataRow> oRows = bNumeric ? oRead.AsEnumerable().OrderBy(r => NumericValue(r["VALUE"].ToString())) : oRead.AsEnumerable().OrderBy(r => r["VALUE"].ToString(), StringComparer.OrdinalIgnoreCase);
                    foreach (DataRow oRow in oRows)
                    {
                        // A stored value of a Numeric block that does not parse throws, and the
                        // whole call fails.
                        object oValue = bNumeric ? (object)NumericValue(oRow["VALUE"].ToString()) : oRow["VALUE"].ToString();
                        if (oSeen.Add(oValue.ToString()))
                            oTable.Rows.Add(oValue, oRow["DESCRIPTION"], oRow["NGEN_LIST_ID"], oRow["TEMPLATE_ID"]);
                    }
                    oTable.AcceptChanges();
                    DataSet oDs = new DataSet();
                    oDs.Tables.Add(oTable);
                    roOutput = oDs;
                }
                return ReturnCode_Nucleus.Success;
            }
            catch (Exception ex)
            {
                return Fail(ex, "GetLOVDetails", ref rsErr);
            }
        }

        /// <summary>
        /// 0 adds a value with its description for the dependent-block values given (the new
        /// NGEN_LIST_ID goes back in INPUT_MAIN), refusing a value already stored for the same
        /// block, template and dependent values; 1 changes the description; 2 deletes the value.
        /// </summary>
        public ReturnCode_Nucleus ManageLOV(int iMode, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                // Only the first INPUT_MAIN row is used, in every mode.
                DataRow oMain = roDs.Tables["INPUT_MAIN"].Rows[0];
                using (MySqlConnection oCon = Connect())
                using (MySqlTransaction oTrans = oCon.BeginTransaction())
                {
                    if (iMode == (int)NucleusEnumerators.Operation.ADD)
                    {
                        int iTemplateId = Convert.ToInt32(oMain["TEMPLATE_ID"]);
                        int iBlockId = Convert.ToInt32(oMain["BLOCK_ID"]);
                        string sValue = oMain["VALUE"].ToString().Trim();
                        if (sValue == "")
                            throw new Exception("The value is empty.");
                        // A Numeric block stores the normalized integer: ' 1,000 ' becomes 1000,
                        // and 2.5 becomes 2.
                        if (Convert.ToString(Command(oCon, oTrans, "SELECT DATA_TYPE FROM NGEN_BLOCK_MASTER WHERE BLOCK_ID = @blk", "@blk", iBlockId).ExecuteScalar()).ToUpper() == "NUMERIC")
                            sValue = NumericValue(sValue).ToString();
                        // The dependent table is optional; without it, the value is stored with no
                        // dependents.
                        Dictionary<int, string> oDeps = DependentValues(roDs.Tables.Contains("INPUT_DEPENDENT_BLOCK_DETAILS") ? roDs.Tables["INPUT_DEPENDENT_BLOCK_DETAILS"] : null, "VALUE");

                        // The LEFT JOIN gives each existing entry with this value one row per
                        // dependent value, or a single row with a null BLOCK_ID if it has none.
                        // FOR UPDATE locks the rows found until commit.
                        DataTable oSame = Fill(Command(oCon, oTrans, "SELECT L.NGEN_LIST_ID, D.BLOCK_ID, D.VALUE FROM NGEN_LIST_VALUES L LEFT JOIN NGEN_LIST_DEPENDENT_VALUES D ON D.NGEN_LIST_ID = L.NGEN_LIST_ID " +
                            "WHERE L.TEMPLATE_ID = @tmpl AND L.BLOCK_ID = @blk AND L.VALUE = @val FOR UPDATE", "@tmpl", iTemplateId, "@blk", iBlockId, "@val", sValue));
                        // An entry is a duplicate only when its dependent set equals the given
                        // one: the same count, the same blocks, and values equal ignoring case. An
                        // entry with no dependents matches an add that gives none.
                        foreach (IGrouping<object, DataRow> oEntry in oSame.AsEnumerable().GroupBy(r => r["NGEN_LIST_ID"]))
                        {
                            List<DataRow> oStored = oEntry.Where(r => r["BLOCK_ID"] != DBNull.Value).ToList();
                            if (oStored.Count == oDeps.Count && oStored.All(r => oDeps.ContainsKey(Convert.ToInt32(r["BLOCK_ID"])) &&
                                string.Equals(oDeps[Convert.ToInt32(r["BLOCK_ID"])], r["VALUE"].ToString(), StringComparison.OrdinalIgnoreCase)))
                                throw new Exception("The value " + sValue + " already exists.");
                        }

                        Command(oCon, oTrans, "INSERT INTO NGEN_LIST_VALUES (TEMPLATE_ID, BLOCK_ID, VALUE, DESCRIPTION) VALUES (@tmpl, @blk, @val, @desc)",
                            "@tmpl", iTemplateId, "@blk", iBlockId, "@val", sValue, "@desc", oMain["DESCRIPTION"].ToString().Trim()).ExecuteNonQuery();
                        // LAST_INSERT_ID is kept per connection, so it returns the id of the
                        // insert just made here.
                        int iListId = Convert.ToInt32(Command(oCon, oTrans, "SELECT LAST_INSERT_ID()").ExecuteScalar());
                        foreach (KeyValuePair<int, string> oDep in oDeps)
                            Command(oCon, oTrans, "INSERT INTO NGEN_LIST_DEPENDENT_VALUES (NGEN_LIST_ID, BLOCK_ID, VALUE) VALUES (@id, @blk, @val)",
                                "@id", iListId, "@blk", oDep.Key, "@val", oDep.Value).ExecuteNonQuery();
                        oTrans.Commit();
                        // Written only after the commit has succeeded.
                        oMain["NGEN_LIST_ID"] = iListId;
                        roDs.AcceptChanges();
                    }
                    else if (iMode == (int)NucleusEnumerators.Operation.EDIT)
                    {
                        // Only DESCRIPTION changes; the value and its dependents stay as they are.
                        // Zero rows means the id no longer exists, and that is reported as an
                        // error.
                        if (Command(oCon, oTrans, "UPDATE NGEN_LIST_VALUES SET DESCRIPTION = @desc WHERE NGEN_LIST_ID = @id",
                            "@desc", oMain["DESCRIPTION"].ToString().Trim(), "@id", Convert.ToInt32(oMain["NGEN_LIST_ID"])).ExecuteNonQuery() == 0)
                            throw new Exception("The value no longer exists.");
                        oTrans.Commit();
                    }
                    else if (iMode == (int)NucleusEnumerators.Operation.DELETE)
                    {
                        int iListId = Convert.ToInt32(oMain["NGEN_LIST_ID"]);
                        // Dependent rows are deleted first, then the value. If the value is gone,
                        // the error rolls back the dependent delete as well.
                        Command(oCon, oTrans, "DELETE FROM NGEN_LIST_DEPENDENT_VALUES WHERE NGEN_LIST_ID = @id", "@id", iListId).ExecuteNonQuery();
                        if (Command(oCon, oTrans, "DELETE FROM NGEN_LIST_VALUES WHERE NGEN_LIST_ID = @id", "@id", iListId).ExecuteNonQuery() == 0)
                            throw new Exception("The value no longer exists.");
                        oTrans.Commit();
                    }
                    else
                    {
                        // An unknown mode throws inside the transaction before anything has been
                        // written.
                        throw new Exception("Invalid LOV operation " + iMode.ToString() + ".");
                    }
                }
                return ReturnCode_Nucleus.Success;
            }
            catch (Exception ex)
            {
                return Fail(ex, "ManageLOV", ref rsErr);
            }
        }

        /// <summary>
        /// The (BLOCK_ID, value) pairs of a detail table; rows without a block are skipped.
        /// </summary>
        private static Dictionary<int, string> DependentValues(DataTable oTable, string sValueColumn)
        {
            // A later row for the same block overwrites an earlier one, and a null value becomes
            // an empty string. A null table gives an empty set.
            Dictionary<int, string> oDeps = new Dictionary<int, string>();
            if (oTable != null)
            {
                foreach (DataRow oRow in oTable.Rows)
                {
                    if (oRow.RowState != DataRowState.Deleted && oRow["BLOCK_ID"] != DBNull.Value)
                        oDeps[Convert.ToInt32(oRow["BLOCK_ID"])] = oRow[sValueColumn].ToString();
                }
            }
            return oDeps;
        }

        /// <summary>
        /// Parsed with the invariant culture, which allows a sign, a decimal point and thousands
        /// separators. Convert.ToInt32 rounds to the nearest integer with halves going to even (2.5
        /// becomes 2, 3.5 becomes 4). A value outside the Int32 range throws OverflowException.
        /// </summary>
        private static int NumericValue(string sValue)
        {
            decimal dValue;
            if (!decimal.TryParse(sValue.Trim(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out dValue))
                throw new Exception("The value " + sValue + " is not a number.");
            return Convert.ToInt32(dValue);
        }

        #endregion

        #region Wrench values

        /// <summary>
        /// Output Tables[0]: column 0 the value, column 1 (if the query has one) a description.
        /// An independent WRENCH block runs its QUERY; a dependent one runs the template's
        /// DEPENDENT_QUERY with each &lt;#BLOCK_CODE#&gt; tag replaced by that block's value.
        /// </summary>
        public ReturnCode_Nucleus GetWrenchValues(ref DataSet roInput, ref DataSet roOutput, ref string rsErr)
        {
            try
            {
                DataRow oMain = roInput.Tables["INPUT_MAIN"].Rows[0];
                int iTemplateId = Convert.ToInt32(oMain["TEMPLATE_ID"]);
                int iBlockId = Convert.ToInt32(oMain["BLOCK_ID"]);
                string sQuery;
                DataTable oTags = new DataTable();
                oTags.Columns.Add("BLK_CODE", typeof(string));
                oTags.Columns.Add("VALUE", typeof(string));
                using (MySqlConnection oCon = Connect())
                {
                    // The independent query comes from the block master; the dependent query comes
                    // from this template's detail row for the block.
                    DataTable oBlock = Fill(Command(oCon, null, "SELECT TD.IS_INDEPENDENT, TD.DEPENDENT_QUERY, BM.QUERY FROM NGEN_TEMPLATE_DETAILS TD INNER JOIN NGEN_BLOCK_MASTER BM ON TD.BLOCK_ID = BM.BLOCK_ID " +
                        "WHERE TD.TEMPLATE_ID = @tmpl AND TD.BLOCK_ID = @blk", "@tmpl", iTemplateId, "@blk", iBlockId));
                    if (oBlock.Rows.Count == 0)
                        throw new Exception("Block " + iBlockId.ToString() + " is not part of template " + iTemplateId.ToString() + ".");
                    // An empty IS_INDEPENDENT counts as independent, as it does in NextValue.
                    bool bIndependent = oBlock.Rows[0]["IS_INDEPENDENT"] == DBNull.Value || Convert.ToInt32(oBlock.Rows[0]["IS_INDEPENDENT"]) != 0;
                    sQuery = (bIndependent ? oBlock.Rows[0]["QUERY"] : oBlock.Rows[0]["DEPENDENT_QUERY"]).ToString().Trim();
                    if (!bIndependent)
                    {
                        // Adds one tag row per dependent value, named by that block's code. A
                        // block id with no master row adds no tag.
                        foreach (KeyValuePair<int, string> oDep in DependentValues(roInput.Tables["INPUT_BLOCK_DETAILS"], "BLOCK_VALUE"))
                        {
                            object oCode = Command(oCon, null, "SELECT BLOCK_CODE FROM NGEN_BLOCK_MASTER WHERE BLOCK_ID = @blk", "@blk", oDep.Key).ExecuteScalar();
                            if (oCode != null)
                                oTags.Rows.Add(oCode.ToString(), oTools.CompileSQL(oDep.Value));
                        }
                    }
                }
                // The template editor stores a dependent query with a leading "*SELECT".
                if (sQuery.StartsWith("*SELECT", StringComparison.OrdinalIgnoreCase))
                    sQuery = sQuery.Substring(1);
                // Checked after the leading star has been removed, so a stored "*" alone also
                // counts as having no query.
                if (sQuery == "")
                    throw new Exception("The block has no query.");
                // Tags are replaced only when the text contains an opening tag. ReplaceTags
                // receives the tag table and the '<#' and '#>' delimiters, and any failure it
                // reports in rsErr is thrown.
                if (sQuery.Contains("<#"))
                {
                    DataSet oDsTags = new DataSet();
                    oDsTags.Tables.Add(oTags);
                    string sReplaced = "";
                    if (new NumberGenerator.NumberGen(ref oTools).ReplaceTags(sQuery, oDsTags, "<#", "#>", ref sReplaced, ref rsErr) != 1)
                        throw new Exception(rsErr);
                    sQuery = sReplaced;
                }
                DataSet oDs = null;
                // The query runs through oTools on the Native connection rather than on a cloned
                // one. Its DataSet becomes roOutput as returned.
                if (oTools.GetData(oTools.Native, new string[] { "*," + sQuery }, ref oDs, ref rsErr) != 1)
                    throw new Exception(rsErr);
                roOutput = oDs;
                return ReturnCode_Nucleus.Success;
            }
            catch (Exception ex)
            {
                return Fail(ex, "GetWrenchValues", ref rsErr);
            }
        }

        #endregion

        #region Templates

        /// <summary>
        /// 0 adds a template (the new id goes back in INPUT_MAIN.TMPL_ID), 1 updates the template
        /// INPUT_MAIN.TMPL_ID (its details and links are replaced by those given), 2 deletes the
        /// template with its details, links, counters and LOV values; in one transaction.
        /// </summary>
        public ReturnCode_Nucleus ManageNumberingTemplate(int iProcessId, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                // Only the first INPUT_MAIN row is used.
                DataRow oMain = roDs.Tables["INPUT_MAIN"].Rows[0];
                using (MySqlConnection oCon = Connect())
                using (MySqlTransaction oTrans = oCon.BeginTransaction())
                {
                    int iTemplateId;
                    // Delete removes the rows that refer to the template first and the master row
                    // last. A missing master row throws, which rolls back the deletes made before
                    // it.
                    if (iProcessId == 2)
                    {
                        iTemplateId = Convert.ToInt32(oMain["TMPL_ID"]);
                        DeleteTemplateRows(oCon, oTrans, iTemplateId);
                        Command(oCon, oTrans, "DELETE FROM NGEN_AUTO_COUNTERS WHERE TEMPLATE_ID = @tmpl", "@tmpl", iTemplateId).ExecuteNonQuery();
                        // Dependent values are removed through their list ids before the list
                        // values they belong to.
                        Command(oCon, oTrans, "DELETE FROM NGEN_LIST_DEPENDENT_VALUES WHERE NGEN_LIST_ID IN (SELECT NGEN_LIST_ID FROM NGEN_LIST_VALUES WHERE TEMPLATE_ID = @tmpl)", "@tmpl", iTemplateId).ExecuteNonQuery();
                        Command(oCon, oTrans, "DELETE FROM NGEN_LIST_VALUES WHERE TEMPLATE_ID = @tmpl", "@tmpl", iTemplateId).ExecuteNonQuery();
                        if (Command(oCon, oTrans, "DELETE FROM NGEN_TEMPLATE_MASTER WHERE TEMPLATE_ID = @tmpl", "@tmpl", iTemplateId).ExecuteNonQuery() == 0)
                            throw new Exception("The numbering template " + iTemplateId.ToString() + " does not exist.");
                    }
                    else if (iProcessId == 0 || iProcessId == 1)
                    {
                        DataTable oDetails = roDs.Tables["INPUT_TEMPLATE_DETAILS"];
                        // NO_OF_BLOCKS counts the detail rows that are actually inserted below,
                        // skipping rows marked deleted.
                        int iBlocks = oDetails.AsEnumerable().Count(r => r.RowState != DataRowState.Deleted);
                        // Parameters shared by insert and update; update appends the @tmpl pair.
                        object[] oMaster = { "@code", oMain["TEMPLATE_CODE"].ToString().Trim(), "@desc", oMain["TEMPLATE_DESC"].ToString().Trim(), "@module", oMain["MODULE_ID"], "@blocks", iBlocks };
                        if (iProcessId == 0)
                        {
                            // A new template starts with IS_HIDDEN set to 0.
                            Command(oCon, oTrans, "INSERT INTO NGEN_TEMPLATE_MASTER (TEMPLATE_CODE, TEMPLATE_DESC, MODULE_ID, NO_OF_BLOCKS, IS_HIDDEN) VALUES (@code, @desc, @module, @blocks, 0)", oMaster).ExecuteNonQuery();
                            iTemplateId = Convert.ToInt32(Command(oCon, oTrans, "SELECT LAST_INSERT_ID()").ExecuteScalar());
                        }
                        else
                        {
                            iTemplateId = Convert.ToInt32(oMain["TMPL_ID"]);
                            // The master row is updated first. If it is missing, the exception
                            // stops the update before any details are removed.
                            if (Command(oCon, oTrans, "UPDATE NGEN_TEMPLATE_MASTER SET TEMPLATE_CODE = @code, TEMPLATE_DESC = @desc, MODULE_ID = @module, NO_OF_BLOCKS = @blocks WHERE TEMPLATE_ID = @tmpl",
                                oMaster.Concat(new object[] { "@tmpl", iTemplateId }).ToArray()).ExecuteNonQuery() == 0)
                                throw new Exception("The numbering template " + iTemplateId.ToString() + " does not exist.");
                            // Update replaces the details and links wholesale with the given rows,
                            // so the input NEXT_NO becomes each block's counter.
                            // NGEN_AUTO_COUNTERS rows and LOV values are left unchanged.
                            DeleteTemplateRows(oCon, oTrans, iTemplateId);
                        }
                        foreach (DataRow oRow in oDetails.Rows)
                        {
                            if (oRow.RowState == DataRowState.Deleted)
                                continue;
                            Command(oCon, oTrans, "INSERT INTO NGEN_TEMPLATE_DETAILS (TEMPLATE_ID, BLOCK_ID, POSITION, DISPLAY_ORDER, IS_INDEPENDENT, START_NO, END_NO, NEXT_NO, SEPERATOR, DEPENDENT_QUERY, MAPPING_FIELD, REVERSE_MAPPING_FIELD) " +
                                "VALUES (@tmpl, @blk, @pos, @disp, @indep, @start, @end, @next, @sep, @query, @map, @revmap)",
                                "@tmpl", iTemplateId, "@blk", oRow["BLOCK_ID"], "@pos", oRow["POSITION"], "@disp", oRow["DISPLAY_ORDER"], "@indep", oRow["IS_INDEPENDENT"],
                                "@start", oRow["START_NO"], "@end", oRow["END_NO"], "@next", oRow["NEXT_NO"], "@sep", oRow["SEPERATOR"], "@query", oRow["DEPENDENT_QUERY"],
                                "@map", oRow["MAPPING_FIELD"], "@revmap", oRow["REVERSE_MAPPING_FIELD"]).ExecuteNonQuery();
                        }
                        // INPUT_BLOCK_LINKS must be present for add and update, even if it is
                        // empty.
                        foreach (DataRow oRow in roDs.Tables["INPUT_BLOCK_LINKS"].Rows)
                        {
                            if (oRow.RowState == DataRowState.Deleted)
                                continue;
                            Command(oCon, oTrans, "INSERT INTO NGEN_BLOCK_LINKS (TEMPLATE_ID, BLOCK_ID, DEPENDENT_BLOCK_ID) VALUES (@tmpl, @blk, @dep)",
                                "@tmpl", iTemplateId, "@blk", oRow["BLOCK_ID"], "@dep", oRow["DEPENDENT_BLOCK_ID"]).ExecuteNonQuery();
                        }
                        // Carries the new id back from an add; for an update it stays the same id.
                        oMain["TMPL_ID"] = iTemplateId;
                    }
                    else
                    {
                        throw new Exception("Invalid template operation " + iProcessId.ToString() + ".");
                    }
                    // A single commit covers every branch that reaches this point.
                    oTrans.Commit();
                    roDs.AcceptChanges();
                }
                return ReturnCode_Nucleus.Success;
            }
            catch (Exception ex)
            {
                return Fail(ex, "ManageNumberingTemplate", ref rsErr);
            }
        }

        /// <summary>
        /// Links are deleted before details. This is used both by delete and by update before
        /// details are re-inserted.
        /// </summary>
        private void DeleteTemplateRows(MySqlConnection oCon, MySqlTransaction oTrans, int iTemplateId)
        {
            Command(oCon, oTrans, "DELETE FROM NGEN_BLOCK_LINKS WHERE TEMPLATE_ID = @tmpl", "@tmpl", iTemplateId).ExecuteNonQuery();
            Command(oCon, oTrans, "DELETE FROM NGEN_TEMPLATE_DETAILS WHERE TEMPLATE_ID = @tmpl", "@tmpl", iTemplateId).ExecuteNonQuery();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Columns come as name, type pairs. Example: ("A", typeof(int), "B", typeof(string)) adds
        /// an int column A and a string column B to a new table named sName.
        /// </summary>
        private static void AddTable(DataSet oDs, string sName, params object[] oColumns)
        {
            DataTable oTable = oDs.Tables.Add(sName);
            for (int i = 0; i < oColumns.Length; i += 2)
                oTable.Columns.Add((string)oColumns[i], (Type)oColumns[i + 1]);
        }

        /// <summary>
        /// A new open connection on the database of oTools.Native (a copy, so Native's own state
        /// is left alone).
        /// </summary>
        private MySqlConnection Connect()
        {
            // The clone takes Native's settings and is opened here. The caller disposes it, which
            // closes it.
            MySqlConnection oCon = oTools.Native.Clone();
            oCon.Open();
            return oCon;
        }

        /// <summary>
        /// A command with its values as parameters, given as name, value pairs (null is NULL).
        /// </summary>
        private static MySqlCommand Command(MySqlConnection oCon, MySqlTransaction oTrans, string sSql, params object[] oParams)
        {
            // Parameters come as name, value pairs, and a null value binds as DBNull, giving SQL
            // NULL. A null oTrans runs the command outside any transaction.
            MySqlCommand oCmd = new MySqlCommand(sSql, oCon, oTrans);
            for (int i = 0; i < oParams.Length; i += 2)
                oCmd.Parameters.AddWithValue((string)oParams[i], oParams[i + 1] ?? DBNull.Value);
            return oCmd;
        }

        private static DataTable Fill(MySqlCommand oCmd)
        {
            // The columns and rows come from the result set; an empty result gives a table with
            // columns and no rows.
            DataTable oTable = new DataTable();
            using (MySqlDataAdapter oAdapter = new MySqlDataAdapter(oCmd))
                oAdapter.Fill(oTable);
            return oTable;
        }

        /// <summary>
        /// Logging errors are swallowed, so the original message still reaches the caller through
        /// rsErr.
        /// </summary>
        private ReturnCode_Nucleus Fail(Exception ex, string sProc, ref string rsErr)
        {
            try
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, sProc, "cNumberGenerator", "NumberGenerator");
            }
            catch
            {
            }
            rsErr = ex.Message;
            return ReturnCode_Nucleus.Failed;
        }

        #endregion
    }
}
