// Stand-in for a FenXT analyser (the device is not rebuilt here): it serves the product's own
// generated gRPC service bases over Grpc.Core on 127.0.0.1 (the port is the caller's) and answers
// from the users and measurements it was handed. Served: AuthenticationService (SignIn, Validate),
// DeviceService (GetPublicDeviceInfo) and ExportService (ListMeasurementUUIDs,
// GetMeasurementExport); any other call answers Unimplemented, as the generated bases do.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Grpc.Core;
using Lanrilio.Elemental.FenXT;

namespace FenXTStandIn
{
    public class FenXTDevice : IDisposable
    {
        private readonly Dictionary<string, string> users;
        private readonly ConcurrentDictionary<string, string> tokens = new ConcurrentDictionary<string, string>();
        private readonly List<ExportMeasurement> measurements = new List<ExportMeasurement>();
        private Server server;

        /// <param name="serialNumber">Reported by GetPublicDeviceInfo.</param>
        /// <param name="users">User name to password; SignIn accepts only these.</param>
        public FenXTDevice(string serialNumber, IDictionary<string, string> users)
        {
            SerialNumber = serialNumber;
            this.users = new Dictionary<string, string>(users);
        }

        public string SerialNumber { get; }

        /// <summary>The port bound by Start.</summary>
        public int Port { get; private set; }

        /// <summary>Hands the device a measurement it then lists and exports (by its Uuid).</summary>
        public void AddMeasurement(ExportMeasurement measurement)
        {
            lock (measurements)
            {
                measurements.Add(measurement);
            }
        }

        /// <summary>Listens on 127.0.0.1:port (0 picks a free port) and returns the bound port.</summary>
        public int Start(int port)
        {
            // Without SO_REUSEPORT a port already taken fails here instead of being shared.
            server = new Server(new[] { new ChannelOption(ChannelOptions.SoReuseport, 0) })
            {
                Services =
                {
                    AuthenticationService.BindService(new Authentication(this)),
                    DeviceService.BindService(new Devices(this)),
                    ExportService.BindService(new Exports(this)),
                },
                Ports = { new ServerPort("127.0.0.1", port, ServerCredentials.Insecure) },
            };
            server.Start();
            Port = server.Ports.First().BoundPort;
            return Port;
        }

        public void Stop()
        {
            server?.ShutdownAsync().Wait();
            server = null;
        }

        public void Dispose() => Stop();

        /// <summary>Throws Unauthenticated unless the call carries "authorization: bearer TOKEN"
        /// with a token SignIn handed out.</summary>
        private void checkToken(ServerCallContext context)
        {
            var header = context.RequestHeaders.FirstOrDefault(h => h.Key == "authorization")?.Value ?? "";
            var token = header.StartsWith("bearer ") ? header.Substring("bearer ".Length) : "";
            if (!tokens.ContainsKey(token))
            {
                throw new RpcException(new Status(StatusCode.Unauthenticated, "Missing or unknown access token."));
            }
        }

        private List<ExportMeasurement> snapshot()
        {
            lock (measurements)
            {
                return measurements.ToList();
            }
        }

        private class Authentication : AuthenticationService.AuthenticationServiceBase
        {
            private readonly FenXTDevice device;

            public Authentication(FenXTDevice device) => this.device = device;

            public override Task<SignInResponse> SignIn(SignInRequest request, ServerCallContext context)
            {
                if (!device.users.TryGetValue(request.Username, out var password) || password != request.Password)
                {
                    throw new RpcException(new Status(StatusCode.Unauthenticated, "Wrong user name or password."));
                }
                var token = Guid.NewGuid().ToString("N");
                device.tokens[token] = request.Username;
                return Task.FromResult(new SignInResponse { AccessToken = token });
            }

            public override Task<ValidateResponse> Validate(ValidateRequest request, ServerCallContext context)
            {
                device.checkToken(context);
                return Task.FromResult(new ValidateResponse { IsValid = true });
            }
        }

        private class Devices : DeviceService.DeviceServiceBase
        {
            private readonly FenXTDevice device;

            public Devices(FenXTDevice device) => this.device = device;

            public override Task<GetPublicDeviceInfoResponse> GetPublicDeviceInfo(GetPublicDeviceInfoRequest request, ServerCallContext context)
            {
                return Task.FromResult(new GetPublicDeviceInfoResponse
                {
                    DeviceInfo = new DeviceInfo { SerialNumber = device.SerialNumber, DeviceType = "FenXT", DeviceName = "FenXT " + device.SerialNumber },
                });
            }
        }

        private class Exports : ExportService.ExportServiceBase
        {
            private readonly FenXTDevice device;

            public Exports(FenXTDevice device) => this.device = device;

            /// <summary>UUIDs of the measurements created at or after the start date (Younger) or
            /// at or before it (Older), in that direction's order.</summary>
            public override Task<ListMeasurementUUIDsResponse> ListMeasurementUUIDs(ListMeasurementUUIDsRequest request, ServerCallContext context)
            {
                device.checkToken(context);
                var start = request.StartDate?.ToDateTime() ?? DateTime.MinValue.ToUniversalTime();
                var all = device.snapshot().Where(m => m.CreatedAt != null);
                var found = request.SearchDirection == ExportSearchDirection.Older
                    ? all.Where(m => m.CreatedAt.ToDateTime() <= start).OrderByDescending(m => m.CreatedAt.ToDateTime())
                    : all.Where(m => m.CreatedAt.ToDateTime() >= start).OrderBy(m => m.CreatedAt.ToDateTime());
                var response = new ListMeasurementUUIDsResponse();
                response.Uuids.AddRange(found.Select(m => m.Uuid));
                return Task.FromResult(response);
            }

            public override Task<GetMeasurementExportResponse> GetMeasurementExport(GetMeasurementExportRequest request, ServerCallContext context)
            {
                device.checkToken(context);
                var measurement = device.snapshot().FirstOrDefault(m => m.Uuid == request.Uuid)
                    ?? throw new RpcException(new Status(StatusCode.NotFound, "No measurement " + request.Uuid + "."));
                return Task.FromResult(new GetMeasurementExportResponse { Measurement = measurement });
            }
        }
    }
}
