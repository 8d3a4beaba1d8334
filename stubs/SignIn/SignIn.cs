// Stands in for the product's sign-in service: it issues a session token for a login and says
// whether a token is still valid. Tokens live in this process for a fixed time.
namespace SignIn
{
    using System;
    using System.Collections.Generic;

    public static class SignIn
    {
        private static readonly Dictionary<string, DateTime> oTokens = new Dictionary<string, DateTime>();
        public static TimeSpan Lifetime = TimeSpan.FromMinutes(30);

        public static string Issue(string sLogin)
        {
            if (string.IsNullOrEmpty(sLogin))
                return string.Empty;
            string sToken = Guid.NewGuid().ToString("N");
            lock (oTokens) oTokens[sToken] = DateTime.Now + Lifetime;
            return sToken;
        }

        public static bool IsValid(string sToken)
        {
            DateTime dtExpiry;
            lock (oTokens)
                return sToken != null && oTokens.TryGetValue(sToken, out dtExpiry) && dtExpiry > DateTime.Now;
        }
    }
}
