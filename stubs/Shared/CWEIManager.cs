// Stand-in for the product's per-customer form customisation and workflow extensions (CWEIManager, CGuiApi): none exist here, so there is nothing to apply and success is returned.
using System.Windows.Forms;

namespace Shared
{
    public class CWEIManager
    {
        private Tools oTools;

        public CWEIManager(ref Tools roTools)
        {
            oTools = roTools;
        }

        /// <summary>
        /// Registers a form with the extensions: none exist, so 1 with an empty message.
        /// </summary>
        public int Initialise(string sAssemblyModuleName, string sFormName, ref object roForm, ref string rsMsg)
        {
            rsMsg = string.Empty;
            return 1;
        }
    }

    public class CGuiApi
    {
        /// <summary>
        /// Applies the customer's changes to the form: none exist, so 1 with an empty error.
        /// </summary>
        public int CustomiseUI(string sAssemblyName, ref Form roForm, ref string rsErr)
        {
            rsErr = string.Empty;
            return 1;
        }
    }
}
