namespace Shared
{
    /// <summary>
    /// Return codes, object ids and operations shared by the product's modules.
    /// </summary>
    public class NucleusEnumerators
    {
        public enum ReturnCode_Nucleus
        {
            Success = 1,
            SUCCESS = 1,
            Failed = -1,
            ERROR = -1,
            UNEXPECTED_ERROR = -1
        }

        /// <summary>
        /// Module and security objects. The values run 0, 1, 2... in this order with no gaps,
        /// because frmTemplateSearch takes a module's place in Enum.GetNames as its MODULE_ID.
        /// </summary>
        public enum Nucleus_Objects
        {
            DOCUMENT = 0,
            PROJECT = 1,
            PROJECT_SITE = 2,
            CHANGE_PROPOSAL = 3,
            CR = 4,
            MOM = 5,
            TASK = 6,
            PART = 7,
            CRMS = 8,
            FACTORYORDER = 9,
            SUBMITTAL = 10,
            PACKAGE = 11,
            AVETTING_PROCESSED_DOC = 12,
            TRANSMITTAL = 13,
            DDRF = 14,
            DOCUMENTS_SETUP = 15,
            PRJ_PLN_PROJECT = 16,
            CORRESPONDENCE_SETUP = 17,
            HELPVALUES = 18,
            CORRESPONDENCE = 19,
            NUMBER_GENERATOR = 20,
            NumberGenerator = 21,
            NumberGeneratorEngine = 22
        }

        public enum Operation
        {
            ADD = 0,
            EDIT = 1,
            DELETE = 2
        }
    }
}
