using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenXTStandIn;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Lanrilio.Elemental.FenXT;
using Lanrilio.Elemental.FenXT.Utilities;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Xunit;

namespace Lanrilio.Elemental.FenXT.Tests
{
    /// <summary>
    /// The Communicator as the synchroniser uses it (device at HOST:3001, built-in downloader
    /// login), against the FenXT stand-in on 127.0.0.1:3001.
    /// </summary>
    [Collection("FenXT port 3001")]
    public class CommunicatorTests
    {
        /// <summary>
        /// UTC boundary for the listing: m-old lies a day before it and m-new five hours after it.
        /// </summary>
        private static readonly DateTime Since = new DateTime(2024, 5, 1, 0, 0, 0, DateTimeKind.Utc);

        private static FenXTDevice startDevice(string password)
        {
            // The dictionary maps a user name to its password. The Communicator signs in as
            // downloader, so the password given here decides whether sign-in succeeds.
            var device = new FenXTDevice("FX-0042", new Dictionary<string, string> { { "downloader", password } });
            device.AddMeasurement(measurement("m-old", 7, Since.AddDays(-1)));
            device.AddMeasurement(measurement("m-new", 8, Since.AddHours(5)));
            device.Start(3001);
            return device;
        }

        private static ExportMeasurement measurement(string uuid, int number, DateTime createdAt)
        {
            // The 2.5 s duration is what the reading later shows as XRF_REAL_TIME.
            var reading = new ExportMeasurement.Types.Reading { Duration = Duration.FromTimeSpan(TimeSpan.FromSeconds(2.5)), SelectedMatrix = "Fe" };
            reading.RawResults.Add(new ExportMeasurement.Types.RawResult { Name = "Cr", Value = 18.1, StdDev = 0.15, Unit = ExportMeasurement.Types.Unit.WeightPercent });
            reading.RawResults.Add(new ExportMeasurement.Types.RawResult { Name = "Ni", Value = 8.2, StdDev = 0.1, Unit = ExportMeasurement.Types.Unit.WeightPercent });
            // The names carry spaces and underscores and are added in reverse order of quality, so
            // the test sees both the trimming and the ranking.
            reading.MaterialMatches.Add(match("u-2", " 316_", 0.7));
            reading.MaterialMatches.Add(match("u-1", "_304 ", 0.9));
            // PreferredMatchUuid points to u-2, the lower-quality match, so the preferred name
            // differs from the top-ranked one.
            var metaData = new ExportMeasurement.Types.MetaData { UserName = "anna", PreferredMatchUuid = "u-2" };
            // Field content is always text; the Number field must come back as the float 12.5 and
            // the Boolean field with the BOOLEAN type.
            metaData.Fields.Add(new ExportMeasurement.Types.Field { Type = ExportMeasurement.Types.FieldType.Number, Label = "Batch", Content = "12.5" });
            metaData.Fields.Add(new ExportMeasurement.Types.Field { Type = ExportMeasurement.Types.FieldType.Boolean, Label = "Checked", Content = "true" });
            return new ExportMeasurement
            {
                Uuid = uuid,
                MeasurementNumber = number,
                CreatedAt = Timestamp.FromDateTime(createdAt),
                Reading = reading,
                MetaData = metaData,
                Profile = new ExportMeasurement.Types.Profile { Uuid = "p-1", Name = "Alloys", Activated = true },
            };
        }

        private static ExportMeasurement.Types.MaterialMatch match(string uuid, string name, double quality)
        {
            var material = new ExportMeasurement.Types.Material();
            material.Names.Add(new ExportMeasurement.Types.MaterialName { Name = name });
            return new ExportMeasurement.Types.MaterialMatch { Uuid = uuid, Quality = quality, MaterialGroupItem = new ExportMeasurement.Types.MaterialGroupItem { Material = material } };
        }

        [Fact]
        public void SignsInListsAndDownloadsAReading()
        {
            using (startDevice("PASSWORD_PLACEHOLDER"))
            {
                var communicator = new Communicator("127.0.0.1");
                // The listing is given the boundary in local time.
                var ids = communicator.Downloader.DownloadMeasurementIdentities(Since.ToLocalTime()).Select(id => id.Uuid).ToList();
                var reading = communicator.Downloader.GetReading(new FenXTIdentity("m-new"));
                communicator.Authenticator.Dispose();

                Assert.Equal(new[] { "m-new" }, ids);
                Assert.Equal(8, reading.Number);
                // CreatedAt is stored in UTC, while the reading's timestamp is compared in local
                // time.
                Assert.Equal(Since.AddHours(5).ToLocalTime(), reading.TimeStamp);
                Assert.Equal(DeviceType.FenXT, reading.DeviceType);
                Assert.Equal("FX-0042", reading.SerialNumber);
                Assert.Equal("m-new", reading.Data[DataEntryId.FENXT_MEASUREMENT_ID].Value);
                Assert.Equal("anna", reading.Data[DataEntryId.USER_LOGIN].Value);
                Assert.Equal(2.5f, reading.Data[DataEntryId.XRF_REAL_TIME].Value);
                Assert.Equal(Lanrilio.Elemental.Unit.PERCENT, reading.Data[DataEntryId.UNIT].Value);

                var cr = (Generalized.Reading.Result.StdDev)reading.Results.Single(r => r.Name == "Cr");
                Assert.Equal(18.1f, cr.Value);
                // The 0.15 standard deviation becomes an error of 0.3, twice the value, compared
                // to five decimals because of float rounding.
                Assert.Equal(0.3f, cr.Error, 5);
                Assert.Equal(Lanrilio.Elemental.Unit.PERCENT, cr.Unit);

                // Matches are ranked by quality and trimmed; the preferred one is found by uuid.
                Assert.Equal("304", reading.Data[DataEntryId.MATCH_NAMES, 0].Value);
                Assert.Equal("316", reading.Data[DataEntryId.MATCH_NAMES, 1].Value);
                Assert.Equal("316", reading.Data[DataEntryId.FENXT_PREFERRED_MATCH_NAME].Value);

                Assert.Equal(UserDataEntryType.NUMBER, reading.UserData["Batch"].EntryType);
                Assert.Equal(12.5f, reading.UserData["Batch"].Value);
                Assert.Equal(UserDataEntryType.BOOLEAN, reading.UserData["Checked"].EntryType);
            }
        }

        [Fact]
        public void RefusedSignInLeavesTheDownloaderWithoutAList()
        {
            using (startDevice("another password"))
            {
                var communicator = new Communicator("127.0.0.1");

                // The device itself is still read (public info); listing needs the login.
                Assert.Equal("FX-0042", communicator.Downloader.Device.SerialNumber);
                // A refused login shows as null from the listing rather than as an exception.
                Assert.Null(communicator.Downloader.DownloadMeasurementIdentities(Since));
            }
        }

        [Fact]
        public void DownloadOfAnUnknownMeasurementReachesTheCaller()
        {
            using (startDevice("PASSWORD_PLACEHOLDER"))
            {
                var communicator = new Communicator("127.0.0.1");
                // The device's NotFound status arrives as an RpcException rather than as a null
                // reading.
                var error = Assert.Throws<RpcException>(() => communicator.Downloader.GetReading(new FenXTIdentity("m-missing")));
                communicator.Authenticator.Dispose();

                Assert.Equal(StatusCode.NotFound, error.StatusCode);
            }
        }

        [Fact]
        public void RefreshKeepsTheHeadersReadable()
        {
            using (startDevice("PASSWORD_PLACEHOLDER"))
            {
                var communicator = new Communicator("127.0.0.1");
                communicator.Authenticator.Refresh();
                // Read runs on a task with a five-second limit, so a lock left taken by Refresh
                // fails the assertion instead of hanging the test run.
                var read = Task.Run(() => communicator.Authenticator.Metadata.Read());
                var done = read.Wait(TimeSpan.FromSeconds(5));
                communicator.Authenticator.Dispose();

                Assert.True(done, "Metadata stayed locked after Refresh.");
                Assert.StartsWith("bearer ", read.Result.Single(e => e.Key == "authorization").Value);
            }
        }

        /// <summary>The device's sign-in and validation, where every token is reported expired.</summary>
        private class ExpiringTokens : Relays.IAuthenticationServiceRelay
        {
            /// <summary>
            /// Counts sign-ins; the first issues token1, the second token2, and so on.
            /// </summary>
            public int SignIns;

            public SignInResponse Signin(SignInRequest request) => new SignInResponse { AccessToken = "token" + ++SignIns };

            public SignInResponse Signin(SignInRequest request, Metadata metadata) => Signin(request);

            /// <summary>
            /// Validation always fails, so every Refresh has to sign in again.
            /// </summary>
            public ValidateResponse Validate(ValidateRequest request, Metadata metadata) => new ValidateResponse { IsValid = false };
        }

        [Fact]
        public void RefreshOfAnExpiredTokenSignsInAgain()
        {
            var authenticator = new Authenticator(new ExpiringTokens());
            authenticator.LogIn(new UserPasswordCredentials("downloader", new System.Security.SecureString().AppendString("PASSWORD_PLACEHOLDER")));
            // LogIn took token1. Refresh validates it, gets IsValid false and signs in again for
            // token2, which the authorization header must carry even after Dispose.
            authenticator.Refresh();
            authenticator.Dispose();

            Assert.Equal("bearer token2", authenticator.Metadata.Read().Single(e => e.Key == "authorization").Value);
        }
    }
}
