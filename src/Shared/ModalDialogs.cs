namespace Shared
{
    using System;
    using System.Collections;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Mono gives the windows a modal dialog disabled back only when the dialog raises FormClosed,
    /// which it skips for a dialog ended by Hide() with no DialogResult (as the module's entry and
    /// message windows end): the window under it would stay disabled. When the thread is idle,
    /// the windows of such ended dialogs are enabled again. Nothing happens on .NET Framework.
    /// </summary>
    public static class ModalDialogs
    {
        private static readonly FieldInfo oFiDialogs = typeof(Form).GetField("modal_dialogs", BindingFlags.NonPublic | BindingFlags.Static);
        private static readonly FieldInfo oFiDisabled = typeof(Form).GetField("disabled_by_showdialog", BindingFlags.NonPublic | BindingFlags.Instance);
        private static bool bInstalled;

        public static void Install()
        {
            if (bInstalled || oFiDialogs == null || oFiDisabled == null)
                return;
            bInstalled = true;
            Application.Idle += EnableWindowsOfEndedDialogs;
        }

        private static void EnableWindowsOfEndedDialogs(object sender, EventArgs e)
        {
            ArrayList oDialogs = oFiDialogs.GetValue(null) as ArrayList;
            if (oDialogs == null)
                return;
            foreach (Form oDialog in oDialogs.Cast<Form>().Where(f => !f.Visible && !f.Modal).ToList())
            {
                ArrayList oDisabled = (ArrayList)oFiDisabled.GetValue(oDialog);
                foreach (Form oForm in oDisabled)
                    oForm.Enabled = true;
                oDisabled.Clear();
                oDialogs.Remove(oDialog);
            }
        }
    }
}
