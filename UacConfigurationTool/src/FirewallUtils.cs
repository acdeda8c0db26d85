// Cobra UAC configuration tool: opens and closes the
// remote server's TCP port in the Windows Firewall (COM HNetCfg.FwPolicy2).
using System;

namespace Lanrilio.Elemental.Cobra.UacConfigurationTool
{
    public static class FirewallUtils
    {
        private const int NET_FW_IP_PROTOCOL_TCP = 6;
        private const int NET_FW_RULE_DIR_IN = 1;
        private const int NET_FW_ACTION_ALLOW = 1;
        private const int NET_FW_PROFILE2_ALL = 0x7FFFFFFF;

        /// <summary>The name of the rule that opens <paramref name="port"/>.</summary>
        public static string RuleName(int port) => $"Lanrilio Cobra TCP {port}";

        /// <summary>
        /// True if an enabled inbound rule allows TCP on <paramref name="port"/>.
        /// </summary>
        public static bool IsPortOpen(int port)
        {
            dynamic policy = createPolicy();
            foreach (dynamic rule in policy.Rules)
            {
                if (rule.Enabled && rule.Direction == NET_FW_RULE_DIR_IN && rule.Action == NET_FW_ACTION_ALLOW
                    && rule.Protocol == NET_FW_IP_PROTOCOL_TCP && Array.IndexOf(((string)rule.LocalPorts ?? "").Split(','), port.ToString()) >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes the rule of <paramref name="closePort"/> and adds one for
        /// <paramref name="openPort"/>; 0 means none.
        /// </summary>
        public static void SetPort(int closePort, int openPort)
        {
            dynamic policy = createPolicy();
            if (closePort > 0)
                policy.Rules.Remove(RuleName(closePort));

            if (openPort > 0)
            {
                dynamic rule = Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FWRule"));
                rule.Name = RuleName(openPort);
                rule.Protocol = NET_FW_IP_PROTOCOL_TCP;
                rule.LocalPorts = openPort.ToString();
                rule.Direction = NET_FW_RULE_DIR_IN;
                rule.Action = NET_FW_ACTION_ALLOW;
                rule.Profiles = NET_FW_PROFILE2_ALL;
                rule.Enabled = true;
                policy.Rules.Add(rule);
            }
        }

        private static dynamic createPolicy()
        {
            return Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwPolicy2"));
        }
    }
}
