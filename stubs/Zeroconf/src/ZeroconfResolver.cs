// Stand-in for the Zeroconf package's resolver (the package is not served): mDNS/DNS-SD browsing
// done for real with Makaretu.Dns.Multicast. Only the members this product calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Makaretu.Dns;

namespace Zeroconf
{
    /// <summary>A service type found by a browse ("_fenxt-grpc._tcp.local.") and one of its
    /// instances as "address:port".</summary>
    public class DomainService
    {
        public DomainService(string domain, string service)
        {
            Domain = domain;
            Service = service;
        }

        public string Domain { get; }

        public string Service { get; }

        public override string ToString() => $"{Domain} {Service}";
    }

    /// <summary>
    /// Hosts in this stub carry only a display name and a single address, whereas the Zeroconf
    /// package's hosts also expose an id, the full address list and the services found.
    /// </summary>
    public interface IZeroconfHost
    {
        string DisplayName { get; }

        string IPAddress { get; }
    }

    internal class ZeroconfHost : IZeroconfHost
    {
        public string DisplayName { get; set; }

        public string IPAddress { get; set; }
    }

    public static class ZeroconfResolver
    {
        private static readonly TimeSpan DefaultScanTime = TimeSpan.FromSeconds(2);
        private const string AllServices = "_services._dns-sd._udp.local";

        /// <summary>Asks for the instances of one service type during the scan time and returns
        /// the hosts that answered with an address.</summary>
        public static async Task<IReadOnlyList<IZeroconfHost>> ResolveAsync(string protocol, TimeSpan scanTime = default(TimeSpan), CancellationToken cancellationToken = default(CancellationToken))
        {
            var hosts = new List<IZeroconfHost>();
            using (Browse(new[] { protocol }, false, found =>
            {
                lock (hosts)
                {
                    if (!hosts.Any(h => h.IPAddress == found.Address))
                    {
                        hosts.Add(new ZeroconfHost { DisplayName = found.Instance, IPAddress = found.Address });
                    }
                }
            }))
            {
                await Task.Delay(scanTime == default(TimeSpan) ? DefaultScanTime : scanTime, cancellationToken).ConfigureAwait(false);
            }
            lock (hosts)
            {
                return hosts.ToList();
            }
        }

        /// <summary>Browses all service types for the scan time, then completes.</summary>
        public static IObservable<DomainService> BrowseDomains(TimeSpan scanTime = default(TimeSpan))
        {
            return Observable.Create<DomainService>(observer =>
            {
                var browse = Browse(null, false, found => observer.OnNext(new DomainService(found.ServiceType, found.Address + ":" + found.Port)));
                var timer = new Timer(_ => observer.OnCompleted(), null, scanTime == default(TimeSpan) ? DefaultScanTime : scanTime, Timeout.InfiniteTimeSpan);
                return new CompositeDisposable(timer, browse);
            });
        }

        /// <summary>Browses all service types, asking again every scan time, until unsubscribed.</summary>
        public static IObservable<DomainService> BrowseDomainsContinuous(TimeSpan scanTime = default(TimeSpan))
        {
            return Observable.Create<DomainService>(observer =>
            {
                var browse = Browse(null, true, found => observer.OnNext(new DomainService(found.ServiceType, found.Address + ":" + found.Port)), scanTime == default(TimeSpan) ? DefaultScanTime : scanTime);
                return browse;
            });
        }

        internal class Found
        {
            public string ServiceType;
            public string Instance;
            public string Address;
            public int Port;
        }

        /// <summary>Starts an mDNS listener that asks for the given service types (all types when
        /// null) and reports each instance once, when its SRV target has an address.</summary>
        private static IDisposable Browse(IEnumerable<string> serviceTypes, bool repeat, Action<Found> onFound, TimeSpan? interval = null)
        {
            var gate = new object();
            var types = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var instances = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase); // instance -> service type
            var targets = new Dictionary<string, SRVRecord>(StringComparer.OrdinalIgnoreCase); // instance -> SRV
            var addresses = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);  // host -> address
            var reported = new HashSet<string>();
            var mdns = new MulticastService();

            void query()
            {
                if (serviceTypes == null)
                {
                    mdns.SendQuery(AllServices, type: DnsType.PTR);
                }
                string[] known;
                lock (gate)
                {
                    known = types.ToArray();
                }
                foreach (var type in known)
                {
                    mdns.SendQuery(type, type: DnsType.PTR);
                }
            }

            mdns.AnswerReceived += (sender, e) =>
            {
                var report = new List<Found>();
                var ask = new List<Tuple<string, DnsType>>();
                lock (gate)
                {
                    foreach (var record in e.Message.Answers.Concat(e.Message.AdditionalRecords))
                    {
                        var name = record.Name.ToString();
                        if (record is PTRRecord ptr)
                        {
                            if (string.Equals(name, AllServices, StringComparison.OrdinalIgnoreCase))
                            {
                                if (types.Add(ptr.DomainName.ToString()))
                                {
                                    ask.Add(Tuple.Create(ptr.DomainName.ToString(), DnsType.PTR));
                                }
                            }
                            else if (types.Contains(name))
                            {
                                instances[ptr.DomainName.ToString()] = name;
                            }
                        }
                        else if (record is SRVRecord srv)
                        {
                            targets[name] = srv;
                        }
                        else if (record is ARecord a)
                        {
                            addresses[name] = a.Address.ToString();
                        }
                    }
                    foreach (var instance in instances)
                    {
                        if (!targets.TryGetValue(instance.Key, out var srv))
                        {
                            ask.Add(Tuple.Create(instance.Key, DnsType.SRV));
                            continue;
                        }
                        var host = srv.Target.ToString();
                        if (!addresses.TryGetValue(host, out var address))
                        {
                            ask.Add(Tuple.Create(host, DnsType.A));
                            continue;
                        }
                        if (reported.Add(instance.Key + "|" + address + ":" + srv.Port))
                        {
                            report.Add(new Found { ServiceType = instance.Value + ".", Instance = instance.Key, Address = address, Port = srv.Port });
                        }
                    }
                }
                foreach (var q in ask.Distinct())
                {
                    mdns.SendQuery(q.Item1, type: q.Item2);
                }
                foreach (var found in report)
                {
                    onFound(found);
                }
            };

            if (serviceTypes != null)
            {
                foreach (var type in serviceTypes)
                {
                    types.Add(type.TrimEnd('.'));
                }
            }
            mdns.Start();
            query();
            var timer = repeat ? new Timer(_ => query(), null, interval.Value, interval.Value) : null;
            return Disposable.Create(() =>
            {
                timer?.Dispose();
                mdns.Stop();
                mdns.Dispose();
            });
        }
    }
}
