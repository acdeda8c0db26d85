// Runs the FenXT stand-in as a program:
//   mono FenXTStandIn.exe PORT SERIAL USER:PASSWORD [MEASUREMENT.json ...]
// Each JSON file holds one ExportMeasurement in protobuf JSON form. Serves until the process is ended.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Google.Protobuf;
using Lanrilio.Elemental.FenXT;

namespace FenXTStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3 || !args[2].Contains(":"))
            {
                Console.Error.WriteLine("usage: FenXTStandIn.exe PORT SERIAL USER:PASSWORD [MEASUREMENT.json ...]");
                return 2;
            }
            var user = args[2].Split(new[] { ':' }, 2);
            using (var device = new FenXTDevice(args[1], new Dictionary<string, string> { { user[0], user[1] } }))
            {
                for (var i = 3; i < args.Length; i++)
                {
                    device.AddMeasurement(JsonParser.Default.Parse<ExportMeasurement>(File.ReadAllText(args[i])));
                }
                Console.WriteLine("FenXT stand-in listening on 127.0.0.1:" + device.Start(int.Parse(args[0])));
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
