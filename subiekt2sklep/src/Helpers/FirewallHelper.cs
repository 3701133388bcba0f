/*
 * Adds and removes Windows Firewall rules through the COM objects registered as HNetCfg.FwPolicy2
 * and HNetCfg.FWRule, creating a fresh policy object on each call. Both add paths first scan all
 * existing rules and return silently when one has the same name, ignoring case. This means no rule
 * is duplicated, but an existing rule is also not updated with a new path or port. New rules are
 * enabled, inbound and allowing. RemoveRule swallows any error, so it can be called whether or not
 * the rule exists.
 */
using System;
using NetFwTypeLib;

namespace subiekt2sklep.Helpers
{
    public static class FirewallHelper
    {
        /// <summary>
        /// Allows inbound traffic for one executable, with no protocol, port or remote address set,
        /// so the rule is scoped by exePath.
        /// </summary>
        public static void AddInboundProgramRule(
            string ruleName,
            string exePath,
            string description = null)
        {
            if (string.IsNullOrWhiteSpace(exePath))
                throw new ArgumentException("exePath is empty", "exePath");

            INetFwPolicy2 fwPolicy =
                (INetFwPolicy2)Activator.CreateInstance(
                    Type.GetTypeFromProgID("HNetCfg.FwPolicy2")
                );

            // сначала проверяем, не существует ли уже такого правила
            foreach (INetFwRule existing in fwPolicy.Rules)
            {
                if (string.Equals(existing.Name, ruleName, StringComparison.OrdinalIgnoreCase))
                    return; // уже есть -> выходим
            }

            INetFwRule rule =
                (INetFwRule)Activator.CreateInstance(
                    Type.GetTypeFromProgID("HNetCfg.FWRule")
                );

            rule.Name = ruleName;
            rule.Description = description ?? ("Allow inbound for " + exePath);
            rule.Direction = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN;
            rule.Enabled = true;
            rule.Action = NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
            rule.ApplicationName = exePath;
            // int.MaxValue sets every profile bit, so the rule applies on domain, private and
            // public networks alike.
            rule.Profiles = int.MaxValue;   // domain+private+public

            fwPolicy.Rules.Add(rule);
        }

        /// <summary>
        /// By C# overload rules, a call with three arguments binds here rather than to the
        /// four-parameter overload, so a third string is taken as the description and not as remote
        /// addresses.
        /// </summary>
        public static void AddInboundPortRule(
            string ruleName,
            int port,
            string description = null)
        {
            AddInboundPortRule(ruleName, port, null, description);
        }

        public static void AddInboundPortRule(
            string ruleName,
            int port,
            string remoteAddresses,
            string description = null)
        {
            INetFwPolicy2 fwPolicy =
                (INetFwPolicy2)Activator.CreateInstance(
                    Type.GetTypeFromProgID("HNetCfg.FwPolicy2")
                );

            foreach (INetFwRule existing in fwPolicy.Rules)
            {
                if (string.Equals(existing.Name, ruleName, StringComparison.OrdinalIgnoreCase))
                    return; // уже есть
            }

            INetFwRule rule =
                (INetFwRule)Activator.CreateInstance(
                    Type.GetTypeFromProgID("HNetCfg.FWRule")
                );

            rule.Name = ruleName;
            rule.Description = description ?? ("Allow inbound TCP " + port);
            rule.Direction = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN;
            rule.Enabled = true;
            rule.Action = NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
            // Protocol is set before LocalPorts because the firewall accepts a port list only on
            // TCP or UDP rules.
            rule.Protocol = (int)NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP;
            rule.LocalPorts = port.ToString();
            rule.Profiles = int.MaxValue;

            // When remoteAddresses is null or blank the property keeps its default, so any remote
            // address may connect.
            if (!string.IsNullOrWhiteSpace(remoteAddresses))
            {
                rule.RemoteAddresses = remoteAddresses; // "203.0.113.2,2001:db8::2"
            }

            fwPolicy.Rules.Add(rule);
        }

        public static void RemoveRule(string ruleName)
        {
            INetFwPolicy2 fwPolicy =
                (INetFwPolicy2)Activator.CreateInstance(
                    Type.GetTypeFromProgID("HNetCfg.FwPolicy2")
                );

            // Every failure is ignored here, not only a missing rule.
            try
            {
                fwPolicy.Rules.Remove(ruleName);
            }
            catch
            {
                // правило, возможно, не существовало – игнорируем
            }
        }
    }

}
