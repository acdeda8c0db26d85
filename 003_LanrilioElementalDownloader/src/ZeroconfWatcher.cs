/*
 * Polls every 4 seconds on a timer for devices advertising the service type
 * "_fenxt-grpc._tcp.local." and raises WiFiConnected for each address not yet known.
 * ConnectionHeartbeat maps each known address to a count that a successful ping or a fresh
 * advertisement sets to 3. Each lookup first pings every known address and drops those that keep
 * failing, then resolves and browses for the service type. StartWatcher and StopWatcher only
 * create or dispose the timer, and IsWatching is just whether a timer exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reactive.Linq;
using NLog;
using System.Text;
using System.Threading;
using Zeroconf;
using System.Net;
using System.Net.Sockets;
using Lanrilio.Elemental.Katana;

namespace Lanrilio.Elemental.Downloader
{
    public class ZeroconfWatcher
    {
        private readonly static Logger logger = LogManager.GetCurrentClassLogger();
        private Timer timer = null;

        public event ConnectedEventHandler WiFiConnected;

        public Dictionary<string, int> ConnectionHeartbeat { get; } = new Dictionary<string, int>();

        public ZeroconfWatcher()
        {

        }

        public bool IsWatching => timer != null;

        public void StartWatcher()
        {
            if (IsWatching)
            {
                logger.Trace("ZeroconfWatcher is already watching!");
                return;
            }
            timer = new Timer(lookup, null, 0, 4000);
        }

        private void lookup(object state)
        {
            Ping pingSender = new Ping();
            PingOptions options = new PingOptions();
            // TryEnter lets an overlapping timer callback return at once rather than wait while an
            // earlier lookup still holds the dictionary.
            if (!Monitor.TryEnter(ConnectionHeartbeat))
            {
                return;
            }
            try
            {

                for (int i = 0; i < ConnectionHeartbeat.Count ; i++)
                {         
                    var connection = ConnectionHeartbeat.ElementAt(i);
                    options.DontFragment = true;
                    string data = "a";
                    byte[] buffer = Encoding.ASCII.GetBytes(data);
                    int timeout = 5;
                    PingReply reply = pingSender.Send(connection.Key, timeout, buffer, options);
                    // Value is the count read before this decrement, so the removal test below
                    // sees the old count: from 3, failed pings leave 2, then 1, and the third
                    // failure in a row removes the address.
                    ConnectionHeartbeat[connection.Key] = connection.Value - 1;
                    if (reply.Status == IPStatus.Success)
                    {
                        ConnectionHeartbeat[connection.Key] = 3;
                        Console.WriteLine(">> Keep " + connection.Key);
                    }
                    if (reply.Status != IPStatus.Success && connection.Value < 2)
                    {
                        Console.WriteLine("Device disconnected! (" + connection.Key + ")");
                        ConnectionHeartbeat.Remove(connection.Key);
                        // Steps the index back so the loop tries the same position again now that
                        // Count has dropped by one.
                        i--;
                    }
                }

                var responses = ZeroconfResolver.ResolveAsync("_fenxt-grpc._tcp.local.").GetAwaiter().GetResult();
                foreach (var resp in responses)
                {
                    if (!ConnectionHeartbeat.ContainsKey(resp.IPAddress))
                    {
                        // Raised synchronously on the timer thread while the dictionary is still
                        // locked, and only for addresses not yet in ConnectionHeartbeat; known
                        // addresses just get their count reset.
                        WiFiConnected?.Invoke(this, new ConnectedEventArgs(new Connection(DeviceGroup.LANRILIO, Connection.InterfaceMode.NETWORK_IP, resp.IPAddress, true)));
                    }
                    ConnectionHeartbeat[resp.IPAddress] = 3;
                }

                using (ZeroconfResolver.BrowseDomains().Subscribe(x =>
                {
                    if (x.Domain.StartsWith("_fenxt-grpc._tcp.local."))
                    {
                        // The address is the part of Service before the first colon. The
                        // subscription is disposed after 25 ms, so only results that arrive in
                        // that window are handled.
                        var address = x.Service.Substring(0, x.Service.IndexOf(":"));
                        if (!ConnectionHeartbeat.ContainsKey(address))
                        {
                            WiFiConnected?.Invoke(this, new ConnectedEventArgs(new Connection(DeviceGroup.LANRILIO, Connection.InterfaceMode.NETWORK_IP, address, true)));
                        }
                        ConnectionHeartbeat[address] = 3;
                    }
                }))
                {
                    Thread.Sleep(25);
                }
            }
            catch (Exception e)
            {
                logger.Trace(e, e.Message);
            }
            finally
            {
                Monitor.Exit(ConnectionHeartbeat);
            }
        }

        public void StopWatcher()
        {
            timer?.Dispose();
            timer = null;
        }

        protected void receiveCallback(IAsyncResult ar)
        {

        }
    }
}
