namespace Shared
{
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public static class CustomRegularExpressions
    {
        /// <summary>
        /// True for a whole number of digits, with an optional sign.
        /// </summary>
        public static bool IsNumeric(string sValue)
        {
            return sValue != null && Regex.IsMatch(sValue, @"^[-+]?\d+$");
        }
    }

    public static class WidowsXP
    {
        /// <summary>
        /// Gives the form's controls the system's visual styles.
        /// </summary>
        public static void XPVisualize(Form oForm)
        {
            Application.EnableVisualStyles();
        }
    }
}
