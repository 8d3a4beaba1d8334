using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

// The tests share one database and drive forms on one screen: they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace NumberGenerator.Tests
{
    /// <summary>
    /// Answers the modal windows (message boxes and dialogs) that open while a test drives a form,
    /// as a user would: each new modal window is handed, in order, to the next answer.
    /// </summary>
    public static class Modal
    {
        /// <summary>
        /// Runs oAction; returns the texts of the modal windows that opened (title, then every
        /// label's text). With no answer left, a window is closed with Cancel.
        /// </summary>
        public static List<string> Run(Action oAction, params Action<Form>[] oAnswers)
        {
            List<string> oSeen = new List<string>();
            HashSet<Form> oBefore = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            HashSet<Form> oDone = new HashSet<Form>();
            Queue<Action<Form>> oQueue = new Queue<Action<Form>>(oAnswers);
            Timer oTimer = new Timer { Interval = 150 };
            oTimer.Tick += delegate
            {
                foreach (Form oForm in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (oBefore.Contains(oForm) || oDone.Contains(oForm) || !oForm.Visible || !oForm.Modal)
                        continue;
                    oDone.Add(oForm);
                    // Mono's message box draws its text itself and keeps it in a field.
                    var oField = oForm.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    oSeen.Add(string.Join(" | ", new[] { oForm.Text, oField == null ? "" : (string)oField.GetValue(oForm) }.Concat(All(oForm).OfType<Label>().Select(l => l.Text))));
                    if (oQueue.Count > 0) oQueue.Dequeue()(oForm);
                    else oForm.DialogResult = DialogResult.Cancel;
                    break;
                }
            };
            oTimer.Start();
            try { oAction(); }
            finally { oTimer.Stop(); oTimer.Dispose(); }
            return oSeen;
        }

        /// <summary>
        /// An answer that presses the button showing sText ("OK", "Yes", "No"...).
        /// </summary>
        public static Action<Form> Press(string sText)
        {
            return oForm => All(oForm).OfType<Button>().First(b => b.Text.Replace("&", "") == sText).PerformClick();
        }

        /// <summary>
        /// The controls inside oParent, at any depth, parents before their children.
        /// </summary>
        public static IEnumerable<Control> All(Control oParent)
        {
            foreach (Control oChild in oParent.Controls)
            {
                yield return oChild;
                foreach (Control oGrandChild in All(oChild)) yield return oGrandChild;
            }
        }

        /// <summary>
        /// The first control of type T named sName inside oParent, at any depth.
        /// </summary>
        public static T Find<T>(Control oParent, string sName) where T : Control
        {
            return All(oParent).OfType<T>().First(c => c.Name == sName);
        }
    }
}
