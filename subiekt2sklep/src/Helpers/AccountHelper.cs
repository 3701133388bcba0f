/*
 * Checks whether a Windows account name resolves to a security identifier, and gets the name of
 * the built-in local service account by turning its well-known identifier back into an account
 * name.
 */
using System.Security.Principal;

namespace subiekt2sklep.Helpers
{
    public static class AccountHelper
    {
        public static bool AccountExists(string accountName)
        {
            try
            {
                NTAccount account = new NTAccount(accountName);
                // Any failure to resolve the name, whether or not it is an unmapped name, gives
                // false instead of throwing.
                SecurityIdentifier sid = (SecurityIdentifier)account.Translate(typeof(SecurityIdentifier));
                return sid != null;
            }
            catch (IdentityNotMappedException)
            {
                return false;
            }
            catch
            {
                return false;
            }
        }
    }

    public static class WellKnownAccounts
    {
        public static string GetLocalServiceAccountName()
        {
            return ((NTAccount)new SecurityIdentifier(
                WellKnownSidType.LocalServiceSid, null).Translate(typeof(NTAccount))).Value;
        }
    }
}
