// Test-side stand-in for a Katana device: listens on 127.0.0.1:7827 (the port Communicator dials),
// reads length-prefixed XML commands and answers each with the message the test hands it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace Lanrilio.Elemental.Katana.Tests
{
    internal sealed class FakeKatana : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 7827);
        private readonly Thread thread;
        /// <summary>
        /// Written by the background thread once the command has arrived; the test reads it after
        /// the reply has come back.
        /// </summary>
        public string ReceivedXml;

        /// <summary>
        /// Serves exactly one connection and one command. The reply function gets the id attribute
        /// of the root element's first child and returns the message object to serialize as the
        /// answer.
        /// </summary>
        public FakeKatana(Func<string, object> reply)
        {
            listener.Start();
            thread = new Thread(() =>
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    var length = ReadExactly(stream, 4);
                    // The four-byte length is big-endian: bytes 0, 0, 1, 44 give 1 × 256 + 44 =
                    // 300 bytes of XML.
                    ReceivedXml = Encoding.ASCII.GetString(ReadExactly(stream, (length[0] << 24) | (length[1] << 16) | (length[2] << 8) | length[3]));
                    var doc = new XmlDocument();
                    doc.LoadXml(ReceivedXml);
                    var answer = reply(doc.DocumentElement.FirstChild.Attributes["id"].Value);
                    var body = Encoding.ASCII.GetBytes(Serialize(answer));
                    stream.Write(new[] { (byte)(body.Length >> 24), (byte)(body.Length >> 16), (byte)(body.Length >> 8), (byte)body.Length }, 0, 4);
                    stream.Write(body, 0, body.Length);
                    // Keeps the connection open for half a second before disposal closes it.
                    Thread.Sleep(500);
                }
            }) { IsBackground = true };
            thread.Start();
        }

        public static string Serialize(object message)
        {
            var writer = new StringWriter();
            new XmlSerializer(message.GetType()).Serialize(writer, message);
            return writer.ToString();
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            for (int read = 0; read < count;)
                read += stream.Read(buffer, read, count - read);
            return buffer;
        }

        public void Dispose()
        {
            // Waits at most five seconds for the serving thread, then stops listening.
            thread.Join(5000);
            listener.Stop();
        }
    }
}
