// Stand-in for the product's web API server and its client (cWebAPI with its request/response types): serves the route Master/ManagePredefinedLov on BLOCK_PREDEFINED_LOV itself.
using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;

namespace Nucleus_GateWay.Masters
{
    public class BlockMasterRequest
    {
        public string Token { get; set; }
        public List<BlockMaster> blockMaster { get; set; }
    }

    public class BlockMaster
    {
        public int OPERATION_ID { get; set; }
        public int PROCESS_ID { get; set; }
        public int BLOCK_ID { get; set; }
        public List<BlockPredefinedLov> blockPredefinedLov { get; set; }
    }

    /// <summary>
    /// One value of a pre-defined block. OPERATION_ID: 0 create (a new BLOCK_LOV_ID), 1 update
    /// LOV_VALUE, 2 delete.
    /// </summary>
    public class BlockPredefinedLov
    {
        public int PROCESS_ID { get; set; }
        public int OPERATION_ID { get; set; }
        public int BLOCK_LOV_ID { get; set; }
        public string LOV_VALUE { get; set; }
    }
}

namespace Nucleus_GateWay.Utilities
{
    /// <summary>
    /// Token "" means the request's token was expired or unknown: nothing was done.
    /// </summary>
    public class ProcessResponse
    {
        public string Token { get; set; } = string.Empty;
        public List<ProcessDetail> ProcessDetails { get; set; } = new List<ProcessDetail>();
    }

    public class ProcessDetail
    {
        public int PROCESS_ID { get; set; }
        public string ProcessStatus { get; set; }
        public List<ErrorDetail> ErrorDetails { get; set; } = new List<ErrorDetail>();
    }

    public class ErrorDetail
    {
        public string ErrorMsg { get; set; }
    }
}

namespace Nucleus_GateWay
{
    public class cWebAPI
    {
        private const string ROUTE_MANAGE_PREDEFINED_LOV = "Master/ManagePredefinedLov";
        private Shared.Tools oTools;

        public cWebAPI(ref Shared.Tools roTools)
        {
            oTools = roTools;
        }

        /// <summary>
        /// Sends body to route and returns the server's answer (a Utilities.ProcessResponse).
        /// </summary>
        public TResp Post<TReq, TResp>(string sRoute, TReq oBody)
        {
            Utilities.ProcessResponse oResponse = new Utilities.ProcessResponse();
            Masters.BlockMasterRequest oRequest = oBody as Masters.BlockMasterRequest;
            if (sRoute == ROUTE_MANAGE_PREDEFINED_LOV && oRequest != null)
            {
                if (!SignIn.SignIn.IsValid(oRequest.Token))
                    return (TResp)(object)oResponse;
                oResponse.Token = oRequest.Token;
                ManagePredefinedLov(oRequest, oResponse);
            }
            else
            {
                oResponse.Token = oRequest != null ? oRequest.Token ?? string.Empty : oTools.sToken ?? string.Empty;
                Utilities.ProcessDetail oDetail = new Utilities.ProcessDetail { ProcessStatus = "Failed" };
                oDetail.ErrorDetails.Add(new Utilities.ErrorDetail { ErrorMsg = "The route '" + sRoute + "' is not served for this request." });
                oResponse.ProcessDetails.Add(oDetail);
            }
            return (TResp)(object)oResponse;
        }

        /// <summary>
        /// Creates, updates and deletes the values of each block in the request, one by one; each
        /// failing value adds an ErrorDetail to its block's ProcessDetail.
        /// </summary>
        private void ManagePredefinedLov(Masters.BlockMasterRequest oRequest, Utilities.ProcessResponse oResponse)
        {
            bool bOpened = false;
            MySqlConnection oCon = oTools.Native;
            try
            {
                if (oCon.State != ConnectionState.Open) { oCon.Open(); bOpened = true; }
                foreach (Masters.BlockMaster oMaster in oRequest.blockMaster ?? new List<Masters.BlockMaster>())
                {
                    Utilities.ProcessDetail oDetail = new Utilities.ProcessDetail { PROCESS_ID = oMaster.PROCESS_ID };
                    foreach (Masters.BlockPredefinedLov oLov in oMaster.blockPredefinedLov ?? new List<Masters.BlockPredefinedLov>())
                    {
                        string sErr = string.Empty;
                        if (ManageValue(oCon, oMaster.BLOCK_ID, oLov, ref sErr) != 1)
                            oDetail.ErrorDetails.Add(new Utilities.ErrorDetail { ErrorMsg = sErr });
                    }
                    oDetail.ProcessStatus = oDetail.ErrorDetails.Count == 0 ? "Success" : "Failed";
                    oResponse.ProcessDetails.Add(oDetail);
                }
            }
            catch (Exception ex)
            {
                Utilities.ProcessDetail oDetail = new Utilities.ProcessDetail { ProcessStatus = "Failed" };
                oDetail.ErrorDetails.Add(new Utilities.ErrorDetail { ErrorMsg = ex.Message });
                oResponse.ProcessDetails.Insert(0, oDetail);
            }
            finally
            {
                if (bOpened) oCon.Close();
            }
        }

        private int ManageValue(MySqlConnection oCon, int iBlockId, Masters.BlockPredefinedLov oLov, ref string rsErr)
        {
            try
            {
                string sSql;
                switch (oLov.OPERATION_ID)
                {
                    case 0:
                        sSql = "INSERT INTO BLOCK_PREDEFINED_LOV (BLOCK_ID, LOV_VALUE) VALUES (@block, @value)";
                        break;
                    case 1:
                        sSql = "UPDATE BLOCK_PREDEFINED_LOV SET LOV_VALUE=@value WHERE BLOCK_LOV_ID=@id AND BLOCK_ID=@block";
                        break;
                    case 2:
                        sSql = "DELETE FROM BLOCK_PREDEFINED_LOV WHERE BLOCK_LOV_ID=@id AND BLOCK_ID=@block";
                        break;
                    default:
                        rsErr = "Unknown operation " + oLov.OPERATION_ID + " for the value '" + oLov.LOV_VALUE + "'.";
                        return -1;
                }
                if (oLov.OPERATION_ID != 2 && string.IsNullOrWhiteSpace(oLov.LOV_VALUE))
                {
                    rsErr = "The value of block " + iBlockId + " is empty.";
                    return -1;
                }
                using (MySqlCommand oCmd = new MySqlCommand(sSql, oCon))
                {
                    oCmd.Parameters.AddWithValue("@block", iBlockId);
                    oCmd.Parameters.AddWithValue("@id", oLov.BLOCK_LOV_ID);
                    oCmd.Parameters.AddWithValue("@value", oLov.LOV_VALUE);
                    if (oCmd.ExecuteNonQuery() < 1)
                    {
                        rsErr = "The value " + oLov.BLOCK_LOV_ID + " of block " + iBlockId + " was not found.";
                        return -1;
                    }
                }
                return 1;
            }
            catch (Exception ex)
            {
                rsErr = "The value '" + oLov.LOV_VALUE + "' of block " + iBlockId + ": " + ex.Message;
                return -1;
            }
        }
    }
}
