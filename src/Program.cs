/*
 * Dispatches on the first command-line argument. "blocks" and "templates" each run a maintenance
 * form as the application's message loop, while "generate" asks NumberGen for numbers and prints
 * them to standard output. The exit code is 0 on success, 1 when generation or the status update
 * fails, and 2 for unrecognised arguments.
 */
namespace NumberGenerator
{
    using System;
    using System.Data;
    using System.Windows.Forms;

    /// <summary>
    /// Starts the module as the product's main program would: "blocks" and "templates" open the
    /// maintenance screens; "generate TEMPLATE id" and "generate MODULE id [count]" make numbers
    /// through NumberGen as another module does and print them.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Shared.Tools oTools = new Shared.Tools();
            // With no arguments the mode is empty, so every check below fails and Main prints the
            // usage text and returns 2.
            string sMode = args.Length > 0 ? args[0] : "";
            if (sMode == "blocks")
            {
                Application.Run(new frmBlockMaster("Classic", ref oTools));
                return 0;
            }
            if (sMode == "templates")
            {
                frmTemplateMaster oForm = new frmTemplateMaster("Classic", ref oTools);
                // The template list is filled before Run shows the form.
                oForm.FillTemplates();
                Application.Run(oForm);
                return 0;
            }
            // args[2] must exist, so "generate TEMPLATE" with no id falls through to the usage
            // text; a non-numeric id makes Convert.ToInt32 throw a FormatException.
            if (sMode == "generate" && args.Length > 2)
            {
                NumberGen oNumberGen = new NumberGen(ref oTools);
                string sGenNo = "", sErr = "";
                int iTemplateId = 0, iRet;
                DataSet oDsUpdateFlag = null;
                if (args[1] == "TEMPLATE")
                {
                    iRet = oNumberGen.Generate(Convert.ToInt32(args[2]), "TEMPLATE", Type.Missing, ref sGenNo, ref sErr, null, ref oDsUpdateFlag, ref iTemplateId);
                }
                else
                {
                    // Any second argument other than TEMPLATE is passed as the module name; the
                    // count defaults to 1, so "generate MODULE 7" asks for one number for module
                    // 7.
                    iRet = oNumberGen.Generate(Convert.ToInt32(args[2]), args[1], 0, args.Length > 3 ? Convert.ToInt32(args[3]) : 1, null, Type.Missing, ref oDsUpdateFlag, ref sErr, ref iTemplateId);
                    // The generated numbers are read from the GENERATED_NO column of the second
                    // table, one per line.
                    if (oDsUpdateFlag != null && oDsUpdateFlag.Tables.Count > 1)
                        foreach (DataRow oRow in oDsUpdateFlag.Tables[1].Rows)
                            sGenNo += oRow["GENERATED_NO"] + Environment.NewLine;
                }
                // Because && short-circuits, Update_Status runs only after Generate returned 1,
                // and the run succeeds only if it also returns 1 and at least one number came
                // back.
                if (iRet == 1 && oNumberGen.Update_Status(oDsUpdateFlag) == 1 && sGenNo.Trim() != "")
                {
                    Console.WriteLine(sGenNo.Trim());
                    return 0;
                }
                // When Generate left no error text, a generic message is printed instead.
                Console.Error.WriteLine(sErr != "" ? sErr : "No number was generated.");
                return 1;
            }
            Console.Error.WriteLine("Usage: NumberGenerator.exe blocks | templates | generate TEMPLATE <templateId> | generate MODULE <moduleId> [count]");
            return 2;
        }
    }
}
