/*
 * Removes a Windows Firewall rule by name through the HNetCfg.FwPolicy2 COM object, swallowing any
 * error raised by the Remove call.
 */
using System;
using NetFwTypeLib;

namespace subiekt2sklep.Helpers
{
    public static class FirewallHelperRemove
    {
        public static void RemoveRule(string ruleName)
        {
            var policy = (INetFwPolicy2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwPolicy2"));
            try
            {
                policy.Rules.Remove(ruleName);
            }
            catch
            {
            }
        }
    }
}
