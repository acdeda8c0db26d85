// Stand-in for a Katana analyser (not the device's firmware): answers the length-prefixed XML
// messages of 025's Communicator (protocol 1.8) on 127.0.0.1:7827 from the results it was handed,
// and runs the device's SSH login (see KatanaShell) on 127.0.0.1:22.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using Lanrilio.Elemental.Katana.V18.Socket;

namespace KatanaStandIn
{
    public class KatanaDevice : IDisposable
    {
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(Message));

        private readonly string serialNumber;
        private readonly string pixels;
        private readonly string setupPassword;
        private readonly List<Response> results = new List<Response>();
        private TcpListener listener;

        /// <param name="serialNumber">The serial number the settings carry.</param>
        /// <param name="pixels">The spectrometer's pixel count (4094: KT-100S, 3648: KT-100).</param>
        /// <param name="firmware">The firmware version the device's database link names, e.g. 1.8.0.</param>
        /// <param name="setupPassword">The setup password a login must give.</param>
        public KatanaDevice(string serialNumber, string pixels, string firmware, string setupPassword)
        {
            this.serialNumber = serialNumber;
            this.pixels = pixels;
            this.setupPassword = setupPassword;
            Shell = new KatanaShell(firmware);
        }

        public KatanaShell Shell { get; }

        /// <summary>Adds a stored result: its scan entry and its scan data, as a scan answers them.</summary>
        public void AddResult(ResultScanEntry entry, ResultScanData data)
        {
            lock (results)
            {
                results.Add(new Response { resultScanEntry = entry, resultScanData = data });
            }
        }

        /// <summary>Adds the stored results of a file holding a response with a scan entry and its scan data.</summary>
        public void AddResult(string file)
        {
            using (var reader = File.OpenText(file))
            {
                var response = (Response)((Message)serializer.Deserialize(reader)).Item;
                AddResult(response.resultScanEntry, response.resultScanData);
            }
        }

        /// <summary>Starts the socket on 127.0.0.1:socketPort and the SSH login on 127.0.0.1:sshPort.</summary>
        public void Start(int socketPort = 7827, int sshPort = 22)
        {
            Shell.Start(sshPort);
            listener = new TcpListener(IPAddress.Loopback, socketPort);
            listener.Start();
            new Thread(accept) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener?.Stop();
            Shell.Dispose();
        }

        private void accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => serve(client)) { IsBackground = true }.Start();
            }
        }

        private void serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                try
                {
                    while (true)
                    {
                        var length = readExactly(stream, 4);
                        if (length == null)
                            return;
                        var body = readExactly(stream, (length[0] << 24) | (length[1] << 16) | (length[2] << 8) | length[3]);
                        if (body == null)
                            return;
                        var command = (Command)((Message)serializer.Deserialize(new StringReader(Encoding.ASCII.GetString(body)))).Item;
                        var answer = Encoding.ASCII.GetBytes(write(new Message { Item = answerTo(command) }));
                        stream.Write(new[] { (byte)(answer.Length >> 24), (byte)(answer.Length >> 16), (byte)(answer.Length >> 8), (byte)answer.Length }, 0, 4);
                        stream.Write(answer, 0, answer.Length);
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        private Response answerTo(Command command)
        {
            Response[] stored;
            lock (results)
            {
                stored = results.ToArray();
            }
            var response = new Response { id = command.id };
            switch (command.ItemElementName)
            {
                case ItemChoiceType.login:
                    if ((string)command.Item != setupPassword)
                    {
                        response.error = ErrorResponse.InvalidPassword;
                        response.errorSpecified = true;
                    }
                    break;
                case ItemChoiceType.simple when (CommandEnum)command.Item == CommandEnum.GetSettings:
                    response.settings = new Settings { serialNumber = new SettingsSerialNumber { Value = serialNumber } };
                    break;
                case ItemChoiceType.simple when (CommandEnum)command.Item == CommandEnum.GetSpectrometerInfo:
                    response.spectrometerInfo = new SpectrometerInfo { detector = new Lanrilio.Elemental.Katana.V18.Result.Detector { pixels = pixels } };
                    break;
                case ItemChoiceType.getResults:
                    var range = ((CommandGetResults)command.Item).Item as CommandGetResultsDateRange;
                    response.resultScanList = stored.Select(r => r.resultScanEntry)
                        .Where(e => range == null || (e.scanTime >= range.start && e.scanTime <= range.stop)).ToArray();
                    break;
                case ItemChoiceType.getResult:
                    var scanId = ((CommandGetResult)command.Item).scanID;
                    response.resultScanData = stored.FirstOrDefault(r => r.resultScanEntry.id == scanId)?.resultScanData;
                    if (response.resultScanData == null)
                    {
                        response.error = ErrorResponse.NoSuchResult;
                        response.errorSpecified = true;
                    }
                    break;
                default:
                    response.error = ErrorResponse.UnknownCommand;
                    response.errorSpecified = true;
                    break;
            }
            return response;
        }

        private static string write(Message message)
        {
            var writer = new StringWriter();
            serializer.Serialize(writer, message);
            return writer.ToString();
        }

        private static byte[] readExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            for (int offset = 0; offset < count;)
            {
                int read = stream.Read(buffer, offset, count - offset);
                if (read <= 0)
                    return null;
                offset += read;
            }
            return buffer;
        }
    }
}
