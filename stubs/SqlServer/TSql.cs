// Stands in for SQL Server: rewrites the few T-SQL forms that MariaDB, the database used here in
// its place, does not take. The SQL the module sends stays as it is written; Shared.Tools passes
// each statement through ToMariaDb just before it runs.
namespace SqlServer
{
    using System;
    using System.Text;
    using System.Text.RegularExpressions;

    public static class TSql
    {
        private static readonly Regex oNumberKeyword = new Regex(@"(?<![\w.])(\d+)(AND|OR|ORDER|GROUP)\b", RegexOptions.IgnoreCase);
        private static readonly Regex oIfExists = new Regex(@"^\s*IF\s+EXISTS\s*\(", RegexOptions.IgnoreCase);
        private static readonly Regex oElse = new Regex(@"^ELSE\b", RegexOptions.IgnoreCase);

        public static string ToMariaDb(string sSql)
        {
            string sRet = SpaceNumberKeywords(sSql);
            Match oMatch = oIfExists.Match(sRet);
            if (!oMatch.Success)
                return sRet;
            // IF EXISTS (<query>) <statement> [ELSE <statement>] becomes a compound statement.
            int iOpen = oMatch.Index + oMatch.Length - 1;
            int iClose = FindTopLevel(sRet, iOpen, ")");
            if (iClose < 0)
                return sRet;
            string sCondition = sRet.Substring(iOpen, iClose - iOpen + 1);
            string sRest = sRet.Substring(iClose + 1);
            int iElse = FindTopLevel(sRest, -1, null);
            string sThen = iElse < 0 ? sRest : sRest.Substring(0, iElse);
            string sElse = iElse < 0 ? "" : " ELSE " + sRest.Substring(iElse + 4).Trim() + ";";
            return "BEGIN NOT ATOMIC IF EXISTS " + sCondition + " THEN " + sThen.Trim() + ";" + sElse + " END IF; END";
        }

        /// <summary>
        /// SQL Server reads "MODULE_ID=5AND" as 5 AND; MariaDB needs the space.
        /// </summary>
        private static string SpaceNumberKeywords(string sSql)
        {
            StringBuilder oSb = new StringBuilder();
            string[] sParts = sSql.Split('\'');
            for (int i = 0; i < sParts.Length; i++)
            {
                if (i > 0) oSb.Append('\'');
                oSb.Append(i % 2 == 0 ? oNumberKeyword.Replace(sParts[i], "$1 $2") : sParts[i]);
            }
            return oSb.ToString();
        }

        /// <summary>
        /// With sToken ")" the index of the parenthesis closing the one at iOpen; with null the
        /// index of the first ELSE outside parentheses. Quoted text is skipped. -1 when none.
        /// </summary>
        private static int FindTopLevel(string sSql, int iOpen, string sToken)
        {
            int iDepth = 0;
            bool bQuoted = false;
            for (int i = iOpen + 1; i < sSql.Length; i++)
            {
                char c = sSql[i];
                if (c == '\'') bQuoted = !bQuoted;
                if (bQuoted) continue;
                if (c == '(') iDepth++;
                else if (c == ')')
                {
                    if (iDepth == 0 && sToken == ")") return i;
                    iDepth--;
                }
                else if (sToken == null && iDepth == 0 && oElse.IsMatch(sSql.Substring(i, Math.Min(5, sSql.Length - i)))
                    && (i == 0 || !char.IsLetterOrDigit(sSql[i - 1]) && sSql[i - 1] != '_'))
                    return i;
            }
            return -1;
        }
    }
}
