// Stand-in for the product's sign-in and rights service (WSecurity): grants every right to the signed-in login, refuses any other.
using System;

namespace WSecurity
{
    /// <summary>
    /// Sub-module ids passed to SM_CheckSecurity; the stand-in grants by login alone.
    /// </summary>
    public enum Security_Modules
    {
        NGEN_TMPL = 46
    }

    public class Tools
    {
        private Shared.Tools oTools;

        public Tools(ref Shared.Tools roTools)
        {
            oTools = roTools;
        }
    }

    public class CSecurity
    {
        public enum SecurityAccess
        {
            Add, Update, Delete, Write, SEC_ACCESS_14,
            CAN_DO_NEW, CAN_DO_MODIFY, CAN_DO_DELETE,
            CREATE, UPDATE, DELETE
        }

        private Shared.Tools oTools;

        public CSecurity(ref Shared.Tools roTools)
        {
            oTools = roTools;
        }

        /// <summary>
        /// True for the signed-in login; any other login gets false with the reason in rsErr.
        /// </summary>
        public bool SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects eObject, int iSubModule, string sLogin, SecurityAccess eAccess, ref string rsErr)
        {
            rsErr = string.Empty;
            if (oTools != null && !string.IsNullOrEmpty(sLogin) && string.Equals(sLogin, oTools.LoginName, StringComparison.OrdinalIgnoreCase))
                return true;
            rsErr = "The user '" + sLogin + "' has no " + eAccess.ToString() + " right on " + eObject.ToString() + ".";
            return false;
        }
    }
}
