// Cobra UAC configuration tool: cobrauac.exe, started
// elevated by the front-end as "togglestartup" or "setfirewallport <closePort> <openPort>".
using System;
using System.ServiceProcess;

namespace Lanrilio.Elemental.Cobra.UacConfigurationTool
{
    public static class Program
    {
        /// <summary>The Cobra service, as the front-end's ServiceController names it.</summary>
        private const string SERVICE_NAME = "Lanrilio Cobra";

        /// <summary>
        /// Exit code 0 on success, 2 for a bad command line, and 1 for any exception, which is
        /// written to standard error.
        /// </summary>
        public static int Main(string[] args)
        {
            try
            {
                // The command name is matched without regard to case; with no arguments the empty
                // string falls to the usage message.
                switch (args.Length > 0 ? args[0].ToLowerInvariant() : string.Empty)
                {
                    case "togglestartup":
                        using (var serviceController = new ServiceController(SERVICE_NAME))
                        {
                            // Automatic becomes Manual, and any other start mode, Disabled
                            // included, becomes Automatic.
                            var mode = serviceController.StartType == ServiceStartMode.Automatic
                                ? ServiceStartMode.Manual
                                : ServiceStartMode.Automatic;
                            WindowsServiceHelper.ChangeStartMode(serviceController, mode);
                        }
                        return 0;
                    // With any other argument count the command falls to usage. A port that does
                    // not parse throws and exits with 1; a port of 0 closes or opens nothing.
                    case "setfirewallport" when args.Length == 3:
                        FirewallUtils.SetPort(int.Parse(args[1]), int.Parse(args[2]));
                        return 0;
                    default:
                        Console.Error.WriteLine("usage: cobrauac togglestartup | setfirewallport <closePort> <openPort>");
                        return 2;
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                return 1;
            }
        }
    }
}
