// Runs the Katana stand-in as a program (as root):
//   mono KatanaStandIn.exe SERIAL PIXELS FIRMWARE SETUP_PASSWORD [RESULT.xml ...]
// Each RESULT.xml holds one socket message whose response carries a resultScanEntry and its
// resultScanData (as the device answers a scan). Serves 127.0.0.1:7827 and 127.0.0.1:22 until ended.
using System;
using System.Threading;

namespace KatanaStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: KatanaStandIn.exe SERIAL PIXELS FIRMWARE SETUP_PASSWORD [RESULT.xml ...]");
                return 2;
            }
            using (var device = new KatanaDevice(args[0], args[1], args[2], args[3]))
            {
                for (var i = 4; i < args.Length; i++)
                {
                    device.AddResult(args[i]);
                }
                device.Start();
                Console.WriteLine("Katana stand-in listening on 127.0.0.1:7827 and 127.0.0.1:22");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
