/*
 * Builds, per protocol version, the device replies the Katana tests use, each made from that
 * version's own message classes, and exposes the Communicator's string writer and parser through
 * Wire. A test picks a Version, takes a reply from Replies, and usually passes it through
 * Wire.RoundTrip so it is written to text and parsed back before the helpers read it. Every switch
 * has the same shape: one case per listed version and a default that builds the V18 form, so any
 * Version value not listed gets V18 classes. Field values are fixed apart from the caller's id or
 * integration delay, so assertions can compare against known numbers.
 */
using System;

namespace Lanrilio.Elemental.Katana.Tests
{
    /// <summary>
    /// The replies a device sends, written with each version's own message classes.
    /// </summary>
    internal static class Replies
    {
        /// <summary>
        /// Builds a settings response whose id is the caller's id. The serial number is the only
        /// value that changes with the version: KT-14 for V14, up to KT-18 in the default branch.
        /// The averages "8" and laser current 12.5 are the same in every case. Unlike the other
        /// builders, it is typed as object rather than IMessage.
        /// </summary>
        public static object Settings(Version version, string id)
        {
            switch (version)
            {
                case Version.V14:
                    return new V14.Socket.Message { Item = new V14.Socket.Response { id = id, settings = new V14.Socket.Settings {
                        serialNumber = new V14.Socket.SettingsSerialNumber { Value = "KT-14" }, numAverages = new V14.Socket.SettingsNumAverages { Value = "8" }, laserCurrent = new V14.Socket.SettingsLaserCurrent { Value = 12.5f } } } };
                case Version.V15:
                    return new V15.Socket.Message { Item = new V15.Socket.Response { id = id, settings = new V15.Socket.Settings {
                        serialNumber = new V15.Socket.SettingsSerialNumber { Value = "KT-15" }, numAverages = new V15.Socket.SettingsNumAverages { Value = "8" }, laserCurrent = new V15.Socket.SettingsLaserCurrent { Value = 12.5f } } } };
                case Version.V152:
                    return new V152.Socket.Message { Item = new V152.Socket.Response { id = id, settings = new V152.Socket.Settings {
                        serialNumber = new V152.Socket.SettingsSerialNumber { Value = "KT-152" }, numAverages = new V152.Socket.SettingsNumAverages { Value = "8" }, laserCurrent = new V152.Socket.SettingsLaserCurrent { Value = 12.5f } } } };
                case Version.V16:
                    return new V16.Socket.Message { Item = new V16.Socket.Response { id = id, settings = new V16.Socket.Settings {
                        serialNumber = new V16.Socket.SettingsSerialNumber { Value = "KT-16" }, numAverages = new V16.Socket.SettingsNumAverages { Value = "8" }, laserCurrent = new V16.Socket.SettingsLaserCurrent { Value = 12.5f } } } };
                case Version.V17:
                    return new V17.Socket.Message { Item = new V17.Socket.Response { id = id, settings = new V17.Socket.Settings {
                        serialNumber = new V17.Socket.SettingsSerialNumber { Value = "KT-17" }, numAverages = new V17.Socket.SettingsNumAverages { Value = "8" }, laserCurrent = new V17.Socket.SettingsLaserCurrent { Value = 12.5f } } } };
                default:
                    return new V18.Socket.Message { Item = new V18.Socket.Response { id = id, settings = new V18.Socket.Settings {
                        serialNumber = new V18.Socket.SettingsSerialNumber { Value = "KT-18" }, numAverages = new V18.Socket.SettingsNumAverages { Value = "8" }, laserCurrent = new V18.Socket.SettingsLaserCurrent { Value = 12.5f } } } };
            }
        }

        /// <summary>
        /// Builds a scan-data response with response id "7" and scan id "3". The caller's
        /// integration delay string goes into the spectrometer settings unchanged. The results
        /// element is present but empty, and the ADC bits "16", averages "8" and serial "SP-9" are
        /// fixed.
        /// </summary>
        public static IMessage ScanWithIntegrationDelay(Version version, string integrationDelay)
        {
            switch (version)
            {
                case Version.V14: return new V14.Socket.Message { Item = new V14.Socket.Response { id = "7", resultScanData = new V14.Socket.ResultScanData { id = "3", name = "Scan 3", results = new V14.Result.Results(),
                    header = new V14.Result.Header { spectrometer = new V14.Result.Spectrometer { serial = "SP-9", settings = new V14.Result.SpectrometerSettings { adcBits = "16", integrationDelay = integrationDelay, numAverages = "8" } } } } } };
                case Version.V15: return new V15.Socket.Message { Item = new V15.Socket.Response { id = "7", resultScanData = new V15.Socket.ResultScanData { id = "3", name = "Scan 3", results = new V15.Result.Results(),
                    header = new V15.Result.Header { spectrometer = new V15.Result.Spectrometer { serial = "SP-9", settings = new V15.Result.SpectrometerSettings { adcBits = "16", integrationDelay = integrationDelay, numAverages = "8" } } } } } };
                case Version.V152: return new V152.Socket.Message { Item = new V152.Socket.Response { id = "7", resultScanData = new V152.Socket.ResultScanData { id = "3", name = "Scan 3", results = new V152.Result.Results(),
                    header = new V152.Result.Header { spectrometer = new V152.Result.Spectrometer { serial = "SP-9", settings = new V152.Result.SpectrometerSettings { adcBits = "16", integrationDelay = integrationDelay, numAverages = "8" } } } } } };
                case Version.V16: return new V16.Socket.Message { Item = new V16.Socket.Response { id = "7", resultScanData = new V16.Socket.ResultScanData { id = "3", name = "Scan 3", results = new V16.Result.Results(),
                    header = new V16.Result.Header { spectrometer = new V16.Result.Spectrometer { serial = "SP-9", settings = new V16.Result.SpectrometerSettings { adcBits = "16", integrationDelay = integrationDelay, numAverages = "8" } } } } } };
                case Version.V17: return new V17.Socket.Message { Item = new V17.Socket.Response { id = "7", resultScanData = new V17.Socket.ResultScanData { id = "3", name = "Scan 3", results = new V17.Result.Results(),
                    header = new V17.Result.Header { spectrometer = new V17.Result.Spectrometer { serial = "SP-9", settings = new V17.Result.SpectrometerSettings { adcBits = "16", integrationDelay = integrationDelay, numAverages = "8" } } } } } };
                default: return new V18.Socket.Message { Item = new V18.Socket.Response { id = "7", resultScanData = new V18.Socket.ResultScanData { id = "3", name = "Scan 3", results = new V18.Result.Results(),
                    header = new V18.Result.Header { spectrometer = new V18.Result.Spectrometer { serial = "SP-9", settings = new V18.Result.SpectrometerSettings { adcBits = "16", integrationDelay = integrationDelay, numAverages = "8" } } } } } };
            }
        }

        /// <summary>
        /// Builds an error response with id "1" carrying InvalidPassword. errorSpecified is set
        /// along with error because these generated classes pair an optional enum value with a
        /// Specified flag that records whether the value is present.
        /// </summary>
        public static IMessage InvalidPassword(Version version)
        {
            switch (version)
            {
                case Version.V14: return new V14.Socket.Message { Item = new V14.Socket.Response { id = "1", error = V14.Socket.ErrorResponse.InvalidPassword, errorSpecified = true } };
                case Version.V15: return new V15.Socket.Message { Item = new V15.Socket.Response { id = "1", error = V15.Socket.ErrorResponse.InvalidPassword, errorSpecified = true } };
                case Version.V152: return new V152.Socket.Message { Item = new V152.Socket.Response { id = "1", error = V152.Socket.ErrorResponse.InvalidPassword, errorSpecified = true } };
                case Version.V16: return new V16.Socket.Message { Item = new V16.Socket.Response { id = "1", error = V16.Socket.ErrorResponse.InvalidPassword, errorSpecified = true } };
                case Version.V17: return new V17.Socket.Message { Item = new V17.Socket.Response { id = "1", error = V17.Socket.ErrorResponse.InvalidPassword, errorSpecified = true } };
                default: return new V18.Socket.Message { Item = new V18.Socket.Response { id = "1", error = V18.Socket.ErrorResponse.InvalidPassword, errorSpecified = true } };
            }
        }
    }

    /// <summary>
    /// Communicator with its own XML writer and reader opened up, so a message can cross the wire format without a socket.
    /// </summary>
    internal class Wire : Communicator
    {
        /// <summary>
        /// Passes the version straight to the base Communicator. The tests always build it with the
        /// same version as the messages they send through it.
        /// </summary>
        public Wire(Version version) : base(version) { }

        /// <summary>
        /// Writes the message to its string form and parses that string back. The returned message
        /// is therefore built from the text, not the object passed in.
        /// </summary>
        public IMessage RoundTrip(IMessage message) => getMessageFromString(writeMessageToString(message));

        /// <summary>
        /// Returns the written string alone, without parsing it back.
        /// </summary>
        public string Write(IMessage message) => writeMessageToString(message);
    }
}
