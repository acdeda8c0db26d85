/*
 * Builds shared test data for the exporter tests. Make builds one Reading with a percent unit
 * entry, Fe, Cr and Ni results with standard deviations and two user data entries. Two returns a
 * pair of such readings. Preview drives an exporter's asynchronous preview and blocks until its
 * event arrives.
 */
using System;
using System.Threading;
using Lanrilio.Elemental;
using Lanrilio.Elemental.Exporting;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Xunit;

// LocalizationHelper keeps its resources in a plain static dictionary: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lanrilio.Elemental.Exporting.Tests
{
    /// <summary>
    /// Builds the readings the exporters are given: Fe/Cr/Ni results, two user data entries.
    /// </summary>
    static class Readings
    {
        public static Reading Make(int number, DeviceType deviceType, float fe, string heat, DataCollection<DataEntry, DataEntryId> data = null)
        {
            // When the caller passes its own collection, as SpectrumExporterTests does, the UNIT
            // entry is added to that same collection rather than to a new one.
            data = data ?? new DataCollection<DataEntry, DataEntryId>();
            data.Add(new DataEntry(DataEntryId.UNIT, Unit.PERCENT));
            var userData = new DataCollection<UserDataEntry<string>, string>();
            userData.Add(new UserDataEntry<string>("Heat", heat, false));
            userData.Add(new UserDataEntry<string>("Operator", "Ann", false));
            var results = new Reading.Result[]
            {
                new Reading.Result.StdDev("Fe", fe, 0.25f, 2, Unit.PERCENT, new DataCollection<DataEntry, DataEntryId>()),
                new Reading.Result.StdDev("Cr", 18.125f, 0.5f, 2, Unit.PERCENT, new DataCollection<DataEntry, DataEntryId>()),
                new Reading.Result.StdDev("Ni", 8.5f, 0.25f, 2, Unit.PERCENT, new DataCollection<DataEntry, DataEntryId>())
            };
            // The seconds of the timestamp are the reading number, so readings made with different
            // numbers also differ in time. Every reading has serial 12345 and is a device reading
            // from the device.
            return new Reading(number, new DateTime(2021, 3, 5, 14, 30, number), deviceType, "12345",
                Reading.ReadingType.DEVICE_READING, Reading.ReadingFlags.NONE, ReadingSource.DEVICE,
                data, userData, new DataCollection<AdditionalDataEntry, AdditionalDataEntryId>(), results);
        }

        /// <summary>
        /// Only Fe and the Heat value differ between the two: 70.5 and H-1 for reading 1, 71.25 and
        /// H-2 for reading 2.
        /// </summary>
        public static Reading[] Two() => new[] { Make(1, DeviceType.XL3, 70.5f, "H-1"), Make(2, DeviceType.XL3, 71.25f, "H-2") };

        /// <summary>
        /// Starts a preview and waits for the event carrying the returned id.
        /// </summary>
        public static PreviewStringUpdatedEventArgs Preview(IExporter exporter, ExportSettingsBase settings, Reading[] readings)
        {
            PreviewStringUpdatedEventArgs received = null;
            var done = new ManualResetEventSlim();
            // Subscribing before StartGetPreviewString ensures an event raised at once is not
            // missed.
            exporter.PreviewUpdated += (s, e) => { received = e; done.Set(); };
            var id = exporter.StartGetPreviewString(settings, readings);
            // The wait result is ignored: on timeout received stays null and null is returned,
            // while an event whose Guid is not the returned id throws instead.
            done.Wait(TimeSpan.FromSeconds(20));
            if (received != null && received.Guid != id) throw new Exception("preview id differs");
            return received;
        }
    }
}
