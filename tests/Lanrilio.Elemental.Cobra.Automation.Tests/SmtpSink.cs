/*
 * Fakes an SMTP server for one mail session on a free loopback port. The constructor starts
 * listening and runs receive on the thread pool, and Received completes with every line the client
 * sent once the client says QUIT or closes the connection. Each reply is a fixed success line, so
 * the sink accepts any command and any address.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Lanrilio.Elemental.Cobra.Automation.Tests
{
    /// <summary>
    /// Test SMTP sink on 127.0.0.1: accepts one mail session, answers every command with success
    /// and hands back what the client sent.
    /// </summary>
    class SmtpSink
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public SmtpSink()
        {
            listener.Start();
            // Port 0 lets the system pick a free port, and tests read it back here to point the
            // service's SMTP settings at the sink.
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Received = Task.Run(() => receive());
        }

        public int Port { get; }

        public Task<string> Received { get; }

        private string receive()
        {
            var transcript = new StringBuilder();
            using (var client = listener.AcceptTcpClient())
            using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
            using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                // SMTP clients wait for the server's 220 greeting before sending anything, so this
                // line has to go first.
                writer.WriteLine("220 sink");
                string line;
                var inData = false;
                while ((line = reader.ReadLine()) != null)
                {
                    transcript.AppendLine(line);
                    // Inside DATA the message lines are only recorded, not answered, until the
                    // lone "." that ends the message. Because of this, a body line starting with
                    // QUIT or DATA is not taken as a command.
                    if (inData)
                    {
                        if (line == ".") { inData = false; writer.WriteLine("250 queued"); }
                    }
                    else if (line.StartsWith("DATA", StringComparison.OrdinalIgnoreCase)) { inData = true; writer.WriteLine("354 go on"); }
                    else if (line.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase)) { writer.WriteLine("221 bye"); break; }
                    else writer.WriteLine("250 ok");
                }
            }
            // The sink serves a single session: after it ends, the listener stops and a second
            // connection is refused.
            listener.Stop();
            return transcript.ToString();
        }
    }
}
