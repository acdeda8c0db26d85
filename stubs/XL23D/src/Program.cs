// Runs the XL2 / XL3 stand-in as a program:
//   mono XL23DStandIn.exe PORT DEVICE.bin [SOFTWARE_VERSIONS.bin|-] [READING.bin ...]
// DEVICE.bin is the device record, each READING.bin one reading record as the device stores it.
// Listens on 127.0.0.1:PORT (the downloader of 012 uses port 2000) until the process is ended.
using System;
using System.IO;
using System.Threading;

namespace XL23DStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: XL23DStandIn.exe PORT DEVICE.bin [SOFTWARE_VERSIONS.bin|-] [READING.bin ...]");
                return 2;
            }
            var versions = args.Length > 2 && args[2] != "-" ? File.ReadAllBytes(args[2]) : null;
            using (var device = new XL23DDevice(File.ReadAllBytes(args[1]), versions))
            {
                for (var i = 3; i < args.Length; i++)
                {
                    device.AddReading(File.ReadAllBytes(args[i]));
                }
                Console.WriteLine("XL23D stand-in listening on 127.0.0.1:" + device.Start(int.Parse(args[0])));
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
