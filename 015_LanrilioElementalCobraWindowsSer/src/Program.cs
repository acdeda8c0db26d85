/*
 * Entry point: runs WindowsService under the service control manager until it stops.
 */
using System.ServiceProcess;

namespace Lanrilio.Elemental.Cobra.WindowsService
{
    static class Program
    {
        static void Main()
        {
            ServiceBase.Run(new WindowsService());
        }
    }
}
