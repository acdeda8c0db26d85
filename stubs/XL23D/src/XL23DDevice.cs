// Stand-in for an XL2 / XL3 analyser (not the device's firmware): listens on 127.0.0.1 and answers
// the frames of 003's XL23D Downloader (command byte, int32 frame length, arguments, 16-bit checksum,
// END) from a device record (331 bytes, as DEVICE_INFO carries it) and the reading records it was
// handed (each as DOWNLOAD_READING carries it).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Lanrilio.Elemental.Extentions;
using Lanrilio.Elemental.XL23D;

namespace XL23DStandIn
{
    public class XL23DDevice : IDisposable
    {
        private const byte END = 0x92, SUCCESS = 0x90, FAIL = 0x8F;
        private const byte TEST_CONNECTIVITY = 0xA0, DEVICE_INFO = 0xB7, SOFTWARE_VERSIONS = 0xCC, COUNT_READINGS = 0xBB,
            QUERY_READINGS = 0xBA, DOWNLOAD_READING = 0x94;

        private readonly byte[] deviceRecord;
        private readonly byte[] softwareVersions;
        private readonly List<byte[]> readings = new List<byte[]>();
        private TcpListener listener;
        private Thread thread;

        /// <param name="deviceRecord">The device record (serial at 0, CPU version at 300...).</param>
        /// <param name="softwareVersions">The SOFTWARE_VERSIONS answer, or null if the device has none.</param>
        public XL23DDevice(byte[] deviceRecord, byte[] softwareVersions = null)
        {
            this.deviceRecord = deviceRecord;
            this.softwareVersions = softwareVersions;
        }

        public void AddReading(byte[] record)
        {
            lock (readings)
            {
                readings.Add(record);
            }
        }

        /// <summary>Starts listening on 127.0.0.1:port (0 picks a free port) and returns the port.</summary>
        public int Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            thread = new Thread(accept) { IsBackground = true };
            thread.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public void Dispose()
        {
            listener?.Stop();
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
                        var head = readExactly(stream, 5);
                        if (head == null)
                            return;
                        int length = BitConverter.ToInt32(head, 1);
                        var rest = readExactly(stream, length - 5);
                        if (rest == null)
                            return;
                        var frame = head.Concat(rest).ToArray();
                        var answer = answerTo(frame);
                        stream.Write(answer, 0, answer.Length);
                    }
                }
                catch (IOException)
                {
                }
            }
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

        private byte[] answerTo(byte[] frame)
        {
            byte command = frame[0];
            byte[][] records;
            lock (readings)
            {
                records = readings.ToArray();
            }
            switch (command)
            {
                case TEST_CONNECTIVITY:
                    return reply(command, new byte[0]);
                case DEVICE_INFO:
                    return reply(command, BitConverter.GetBytes(deviceRecord.Length).Concat(deviceRecord).ToArray());
                case SOFTWARE_VERSIONS:
                    return softwareVersions == null ? reply(command, null) : reply(command, softwareVersions);
                case COUNT_READINGS:
                    return reply(command, BitConverter.GetBytes((short)records.Length));
                case QUERY_READINGS:
                    short start = BitConverter.ToInt16(frame, 6), end = BitConverter.ToInt16(frame, 8);
                    if (start < 1 || end > records.Length || end < start)
                        return reply(command, null);
                    var payload = new List<byte>(BitConverter.GetBytes((short)(end - start + 1)));
                    payload.AddRange(new byte[3]);
                    for (int i = start; i <= end; i++)
                        payload.AddRange(queryEntry(records[i - 1]));
                    payload.AddRange(deviceRecord);
                    return reply(command, payload.ToArray());
                case DOWNLOAD_READING:
                    int id = BitConverter.ToInt32(frame, 6);
                    var record = records.FirstOrDefault(r => readingId(r) == id);
                    return reply(command, record);
                default:
                    return reply(command, null);
            }
        }

        /// <summary>A reading's id as the device addresses it: its number and whether it is a teach reading.</summary>
        private static int readingId(byte[] record) =>
            Converters.NumberToReadingId(BitConverter.ToInt16(record, 4), ((Mode)BitConverter.ToInt32(record, 8)).IsTeachMode());

        /// <summary>16 bytes: id, number, mode, the reading's time stamp as the record holds it.</summary>
        private static byte[] queryEntry(byte[] record)
        {
            var entry = new byte[16];
            Array.Copy(BitConverter.GetBytes(readingId(record)), 0, entry, 0, 4);
            Array.Copy(record, 4, entry, 4, 2);
            Array.Copy(BitConverter.GetBytes((short)BitConverter.ToInt32(record, 8)), 0, entry, 6, 2);
            Array.Copy(record, BitConverter.ToInt32(record, 12), entry, 8, 8);
            return entry;
        }

        /// <summary>Header (command, int32 frame length, 0, status), payload, checksum (END plus the sum of all bytes before it), END.</summary>
        private static byte[] reply(byte command, byte[] payload)
        {
            var body = new List<byte> { command };
            body.AddRange(BitConverter.GetBytes(7 + (payload?.Length ?? 0) + 3));
            body.Add(0);
            body.Add(payload == null ? FAIL : SUCCESS);
            body.AddRange(payload ?? new byte[0]);
            ushort checksum = END;
            foreach (var b in body)
                checksum += b;
            body.AddRange(BitConverter.GetBytes(checksum));
            body.Add(END);
            return body.ToArray();
        }
    }
}
