/*
 * Exercises SqLiteDatabase on a fresh file per test: storing devices, readings, user settings and
 * material libraries, reading them back and querying them with the Readings and Devices condition
 * builders. The constructor creates the database on a unique temp path and Dispose deletes the
 * file, so tests never share rows. device and reading build minimal domain objects, and
 * storeReadings stores one device with three readings whose numbers, day offsets, live times and
 * sample names the query tests count on. The database calls return tasks whose Result or Wait is
 * taken at once, so each test's steps run strictly in order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.Materials;
using Lanrilio.Extentions;
using Xunit;
using Comparison = Lanrilio.Elemental.Generalized.Condition.Comparison<System.DateTime>;
using NumberComparison = Lanrilio.Elemental.Generalized.Condition.Comparison<int>;

namespace Lanrilio.Elemental.Database.Tests
{
    /// <summary>
    /// A minimal NamedStorable for the user-settings test; the SerializationInfo constructor lets
    /// the stored holder deserialize it back into a Template.
    /// </summary>
    [Serializable]
    public class Template : NamedStorable
    {
        public Template(string name) : base(name) { }

        public Template(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// SqLiteDatabase on a new temporary file, as the service creates it.
    /// </summary>
    public class SqLiteDatabaseTests : IDisposable
    {
        /// <summary>
        /// Fixed base time so date-range conditions have exact bounds; storeReadings adds whole
        /// days to it.
        /// </summary>
        private static readonly DateTime day = new DateTime(2024, 3, 1, 12, 0, 0);

        /// <summary>
        /// The Guid in the name gives each test instance its own file.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "cobra-" + Guid.NewGuid() + ".sqlite3");
        private readonly SqLiteDatabase database;

        public SqLiteDatabaseTests()
        {
            // The file does not exist yet, so the database is created on it, as the service does
            // for a new location.
            database = new SqLiteDatabase(file);
        }

        public void Dispose()
        {
            // Removing the file leaves nothing behind for later tests.
            if (File.Exists(file)) File.Delete(file);
        }

        /// <summary>
        /// The device's only data entry is a model number built from the serial, for example 51234
        /// gives XL3t-51234, which the device queries search for.
        /// </summary>
        private static Device device(string serialNumber)
        {
            var data = new DataCollection<DataEntry, DataEntryId>();
            data.Add(new DataEntry(DataEntryId.XL23D_MODEL_NUMBER, "XL3t-" + serialNumber));
            return new Device(serialNumber, DeviceType.XL3, data);
        }

        /// <summary>
        /// The reading is tied to the device by type and serial number and carries one live-time
        /// data entry and one Sample user-data entry; any results passed are added unchanged.
        /// </summary>
        private static Reading reading(Device device, int number, DateTime timeStamp, float liveTime, string sample, params Reading.Result[] results)
        {
            var data = new DataCollection<DataEntry, DataEntryId>();
            data.Add(new DataEntry(DataEntryId.XRF_LIVE_TIME, liveTime));
            var userData = new DataCollection<UserDataEntry<string>, string>();
            userData.Add(new UserDataEntry<string>("Sample", sample, false));
            return new Reading(number, timeStamp, device.DeviceType, device.SerialNumber, Reading.ReadingType.DEVICE_READING,
                               Reading.ReadingFlags.ALLOY_INDUSTRIAL, ReadingSource.DEVICE, data, userData,
                               new DataCollection<AdditionalDataEntry, AdditionalDataEntryId>(), results);
        }

        /// <summary>
        /// Stores a device with three readings, one a day apart from the next.
        /// </summary>
        private (Device, Reading[]) storeReadings()
        {
            var xl3 = device("51234");
            // The device is stored first, since a reading of an unstored device is refused.
            Assert.True(database.Store(xl3).Result);
            // Numbers 1, 2 and 3 at day, day+1 and day+2, with live times 4, 8 and 12 and samples
            // pipe, flange and valve.
            var readings = new[] {
                reading(xl3, 1, day, 4f, "pipe"),
                reading(xl3, 2, day.AddDays(1), 8f, "flange"),
                reading(xl3, 3, day.AddDays(2), 12f, "valve") };
            foreach (var r in readings)
                Assert.True(database.Store(r).Result);
            return (xl3, readings);
        }

        [Fact]
        public void ReadingsAreFoundByDeviceDateRangeAndDataValue()
        {
            var (xl3, _) = storeReadings();
            var other = device("60001");
            database.Store(other).Wait();
            // This reading equals reading 2 in time, live time and sample, so only the device term
            // can keep it out.
            database.Store(reading(other, 1, day.AddDays(1), 8f, "flange")).Wait();

            // All terms must hold: after day and at most day+2 leaves readings 2 and 3, live time
            // under 10 drops reading 3 (12), and the device term drops the other device's reading,
            // so only reading 2 remains.
            var found = database.Get(Readings.Where
                                        .DeviceIs(xl3)
                                        .DeviceTimeStampIs(new Comparison(day, Relation.GREATER))
                                        .DeviceTimeStampIs(new Comparison(day.AddDays(2), Relation.LESS_OR_EQUAL))
                                        .DataIs(new DataEntryCompare<DataEntryId>(DataEntryId.XRF_LIVE_TIME, Relation.LESS, 10f))).Result;

            var only = Assert.Single(found);
            Assert.Equal(2, only.Number);
            Assert.Equal("51234", only.SerialNumber);
            // The live time read back compares equal to 8 as a float.
            Assert.Equal(8f, only.Data.Single(d => d.Id == DataEntryId.XRF_LIVE_TIME).Value);
            Assert.Equal("flange", only.UserData.Single().Value);
        }

        [Fact]
        public void ReadingsOfEachListedDeviceAreFound()
        {
            var (xl3, _) = storeReadings();
            var other = device("60001");
            database.Store(other).Wait();
            database.Store(reading(other, 1, day, 4f, "pipe")).Wait();

            // Two DeviceIs terms match either device, unlike the date terms above: three readings
            // of 51234 plus one of 60001.
            var found = database.Get(Readings.Where.DeviceIs(xl3).DeviceIs(other)).Result;

            // Sorting the serials makes the check independent of the order rows come back in.
            Assert.Equal(new[] { "51234", "51234", "51234", "60001" }, found.Select(r => r.SerialNumber).OrderBy(s => s));
        }

        [Fact]
        public void DoubleValuesAreStoredAsFloats()
        {
            var xl3 = device("51234");
            // Double values 1.5 and 2.5 are exact in float, so reading them back as floats loses
            // nothing and the asserts can compare with 1.5f and 2.5f.
            xl3.Data.Add(new DataEntry(DataEntryId.XRF_REAL_TIME, 1.5));
            Assert.True(database.Store(xl3).Result);
            var measured = reading(xl3, 1, day, 4f, "pipe");
            measured.Data.Add(new DataEntry(DataEntryId.XRF_REAL_TIME, 2.5));
            Assert.True(database.Store(measured).Result);

            Assert.Equal(1.5f, database.Get(Devices.All).Result.Single().Data.Single(d => d.Id == DataEntryId.XRF_REAL_TIME).Value);
            Assert.Equal(2.5f, database.GetReading(measured.StorageId.Value).Result.Data.Single(d => d.Id == DataEntryId.XRF_REAL_TIME).Value);
        }

        [Fact]
        public void ReadingTermsKeepTheirRelation()
        {
            storeReadings();

            // Runs a condition and returns the matched reading numbers in ascending order.
            int[] numbers(Readings condition) => database.Get(condition).Result.Select(r => r.Number).OrderBy(n => n).ToArray();

            // NOT_EQUAL 2 keeps readings 1 and 3.
            Assert.Equal(new[] { 1, 3 }, numbers(Readings.Where.DeviceNumberIs(new NumberComparison(2, Relation.NOT_EQUAL))));
            // Of live times 4, 8 and 12, at least 8 matches readings 2 and 3.
            Assert.Equal(new[] { 2, 3 }, numbers(Readings.Where.DataIs(new DataEntryCompare<DataEntryId>(DataEntryId.XRF_LIVE_TIME, Relation.GREATER_OR_EQUAL, 8f))));
            // EQUAL with two values matches either one: 4 or 12 gives readings 1 and 3.
            Assert.Equal(new[] { 1, 3 }, numbers(Readings.Where.DataIs(new DataEntryCompare<DataEntryId>(DataEntryId.XRF_LIVE_TIME, Relation.EQUAL, 4f, 12f))));
            // Ignoring case, only flange contains LAN, so only reading 2 matches.
            Assert.Equal(new[] { 2 }, numbers(Readings.Where.UserDataIs(new DataEntryCompare<string>("Sample", Relation.CONTAINS_IGNORE_CASE, "LAN"))));
            // The two newest are readings 2 and 3, which are both the last stored and the latest
            // in time.
            Assert.Equal(new[] { 2, 3 }, numbers(Readings.Newest(2)));
        }

        [Fact]
        public void ChangedUserDataIsStoredAndFound()
        {
            var (_, readings) = storeReadings();
            // Updates the copy read back from the database through its storage id.
            var stored = database.GetReading(readings[0].StorageId.Value).Result;

            stored.UserData.Single().Value = "elbow";
            Assert.True(database.Update(stored).Result);

            // Finding the reading by the new value shows the update replaced the stored user data.
            var found = database.Get(Readings.Where.UserDataIs(new DataEntryCompare<string>("Sample", Relation.EQUAL, "elbow"))).Result;
            Assert.Equal(1, Assert.Single(found).Number);
            // The id list holds Sample once, although all three readings use it.
            Assert.Equal(new[] { "Sample" }, database.GetAllUserDataIds().Result);
        }

        [Fact]
        public void DeletedReadingAndDeviceAreGone()
        {
            var (xl3, readings) = storeReadings();

            // Deleting one reading leaves the other two, and GetReading then returns null for its
            // id.
            Assert.True(database.Delete(readings[0]).Result);
            Assert.Equal(new[] { 2, 3 }, database.Get(Readings.All).Result.Select(r => r.Number).OrderBy(n => n));
            Assert.Null(database.GetReading(readings[0].StorageId.Value).Result);

            // Deleting the device also removes its remaining readings 2 and 3.
            Assert.True(database.Delete(xl3).Result);
            Assert.Empty(database.Get(Readings.All).Result);
            Assert.Empty(database.Get(Devices.All).Result);
        }

        [Fact]
        public void DevicesAreStoredReadAndNotDoubled()
        {
            var xl3 = device("51234");
            Assert.True(database.Store(xl3).Result);
            // A second device with the same serial is refused with false instead of being stored
            // twice.
            Assert.False(database.Store(device("51234")).Result);
            var other = device("60001");
            other.Data.Add(new DataEntry(DataEntryId.XL23D_ITEM_NUMBER, "500-123"));
            Assert.True(database.Store(other).Result);

            // CONTAINS matches a substring: 512 is in 51234 but not in 60001.
            var found = Assert.Single(database.Get(Devices.Where.SerialNumberIs("512", Relation.CONTAINS)).Result);
            Assert.Equal(xl3.StorageId, found.StorageId);
            // The device read back has only its model number entry.
            Assert.Equal("XL3t-51234", found.Data.Single().Value);
            Assert.True(database.Exists(xl3).Result);
            // Both data terms must hold on the same device: the model number compared ignoring
            // case, and the item number that only 60001 has.
            var byModel = database.Get(Devices.Where.DataIs(new DataEntryCompare<DataEntryId>(DataEntryId.XL23D_MODEL_NUMBER, Relation.EQUAL_IGNORE_CASE, "xl3t-60001"))
                                                    .DataIs(new DataEntryCompare<DataEntryId>(DataEntryId.XL23D_ITEM_NUMBER, Relation.EQUAL, "500-123"))).Result;
            Assert.Equal("60001", Assert.Single(byModel).SerialNumber);

            // The first argument of SetLastSync comes back as LastSyncReadingId once UpdateSync
            // has stored it, here 3.
            xl3.SetLastSync(3, 1, day, day, true);
            Assert.True(database.UpdateSync(xl3).Result);
            Assert.Equal(3, database.Get(Devices.All).Result.Single(d => d.SerialNumber == "51234").LastSyncReadingId);

            // Opened again, as at the next start of the service.
            Assert.Equal(2, new SqLiteDatabase(file).Get(Devices.All).Result.Length);
        }

        [Fact]
        public void UserSettingsAreStoredUpdatedAndDeleted()
        {
            // CreateNew wraps the template for storing as a new user-settings row.
            var holder = NamedStorableHolder.CreateNew(new Template("report"));
            Assert.True(database.Store(holder).Result);

            var stored = Assert.Single(database.GetUserSettings().Result);
            Assert.Equal("report", stored.Deserialize<Template>().Name);

            var renamed = new Template("report 2");
            // Giving the new template the stored row's id makes CreateUpdate replace that row; the
            // single row afterwards shows no second one was added.
            renamed.SetStorage(stored.StorageId.Value);
            Assert.True(database.Update(NamedStorableHolder.CreateUpdate(renamed)).Result);
            Assert.Equal("report 2", Assert.Single(database.GetUserSettings().Result).Deserialize<Template>().Name);

            // Deleting the holder read back removes the only row.
            Assert.True(database.Delete(stored).Result);
            Assert.Empty(database.GetUserSettings().Result);
        }

        [Fact]
        public void FactoryMaterialLibraryIsStoredVersionedAndDeleted()
        {
            // A new database already holds one factory library, Alloy.
            Assert.Equal(new[] { "Alloy" }, database.GetFactoryMaterialLibraries().Result.Select(l => l.Name));

            var library = new MaterialLibrary("Precious", new Version(1, 0), Reading.ReadingFlags.ALLOY_PRECIOUS);
            Assert.True(database.Store(library).Result);
            // Storing a library with the same name again is refused.
            Assert.False(database.Store(library).Result);
            Assert.Equal(new Version(1, 0), database.GetFactoryMaterialLibraryVersion("Precious").Result);

            // Raising the version and updating replaces the stored library, so the version reads
            // back as 1.1.
            library.Version = new Version(1, 1);
            Assert.True(database.Update(library).Result);
            Assert.Equal(new Version(1, 1), database.GetFactoryMaterialLibrary("Precious").Result.Version);

            Assert.True(database.DeleteFactoryMaterialLibrary("Precious").Result);
            Assert.False(database.ExistsFactoryMaterialLibrary("Precious").Result);
            // Deleting a library that is already gone returns false.
            Assert.False(database.DeleteFactoryMaterialLibrary("Precious").Result);
        }

        [Fact]
        public void ReadingIsStoredOnlyOnceAndOnlyForAStoredDevice()
        {
            var (_, readings) = storeReadings();
            // Both the already stored reading and the reading of device 99999, never stored, are
            // refused, so the count stays 3.
            Assert.False(database.Store(readings[0]).Result);
            Assert.False(database.Store(reading(device("99999"), 1, day, 4f, "pipe")).Result);
            Assert.Equal(3, database.Get(Readings.All).Result.Length);
        }

        [Fact]
        public void CameraPictureIsReadBackAsTheStoredImage()
        {
            var xl3 = device("51234");
            database.Store(xl3).Wait();
            var pictured = reading(xl3, 1, day, 4f, "pipe");
            // The reading carries an Image as a data value; reading it back must give an Image
            // with the same bytes.
            pictured.Data.Add(new DataEntry(DataEntryId.CAMERA_IMAGE, new Image(new byte[] { 0xFF, 0xD8, 0xFF, 1, 2, 3 })));
            Assert.True(database.Store(pictured).Result);

            var stored = database.GetReading(pictured.StorageId.Value).Result;
            var image = Assert.IsType<Image>(stored.Data.Single(d => d.Id == DataEntryId.CAMERA_IMAGE).Value);
            Assert.Equal(new byte[] { 0xFF, 0xD8, 0xFF, 1, 2, 3 }, image.Data);
        }

        [Fact]
        public void EveryPeakResultOfAResultIsStored()
        {
            var xl3 = device("51234");
            database.Store(xl3).Wait();
            // Two peak results travel in one data entry of a single Fe result.
            var peaks = new[] { new FenXT.PeakResult(1, 0.1, 0.5, "Main", "K", "Fe Ka", 100, 2, Unit.COUNTS),
                                new FenXT.PeakResult(2, 0.2, 0.6, "Main", "K", "Cr Ka", 50, 3, Unit.COUNTS) };
            var measured = reading(xl3, 1, day, 4f, "pipe", new Reading.Result.StdDev("Fe", 70f, 0.3f, 2, Unit.PERCENT,
                                   new DataCollection<DataEntry, DataEntryId> { new DataEntry(DataEntryId.FENXT_PEAK_RESULT, peaks) }));
            Assert.True(database.Store(measured).Result);

            // The peak results come back as one byte array rather than objects.
            var bytes = (byte[])database.GetReading(measured.StorageId.Value).Result.Results.Single().Data.Single().Value;
            var names = new List<string>();
            // Deserializes one object after another until the stream is used up, collecting each
            // peak's name.
            using (var stream = new MemoryStream(bytes))
                while (stream.Position < stream.Length) names.Add(((FenXT.PeakResult)stream.Deserialize()).Name);
            // Both peaks are kept, in the order they were given.
            Assert.Equal(new[] { "Fe Ka", "Cr Ka" }, names);
        }

        [Fact]
        public void ReadingsAreLoadedProgressively()
        {
            storeReadings();
            var id = Guid.NewGuid();

            // Device number greater than 1 matches readings 2 and 3; the loader carries the id it
            // was given.
            var loader = database.GetProgressive(Readings.Where.DeviceNumberIs(new NumberComparison(1, Relation.GREATER)), id).Result;

            Assert.Equal(id, loader.Id);
            // The item count is known before the items themselves have been fetched.
            Assert.Equal(2, loader.NumberOfItems);
            var sent = new System.Collections.Generic.List<Reading>();
            // Polls up to 100 times, 50 ms apart, for about five seconds, draining what is ready
            // on each pass until the loader is finished and both readings have arrived.
            for (int wait = 0; wait < 100 && !(loader.Finished && sent.Count == 2); wait++)
            {
                while (loader.TryGet(out var item)) sent.Add(item);
                System.Threading.Thread.Sleep(50);
            }
            Assert.Equal(new[] { 2, 3 }, sent.Select(r => r.Number).OrderBy(n => n));
        }

        [Fact]
        public void FileThatCannotBeOpenedFailsTheConstructor()
        {
            // The folder in this path does not exist, so no database file can be created there.
            string missingFolder = Path.Combine(Path.GetTempPath(), "cobra-" + Guid.NewGuid(), "readings.sqlite3");
            Assert.ThrowsAny<Exception>(() => new SqLiteDatabase(missingFolder));

            string notADatabase = file + ".txt";
            // 4096 bytes of text carry no SQLite header, so opening the file as a database fails.
            File.WriteAllText(notADatabase, new string('x', 4096));
            try
            {
                Assert.ThrowsAny<Exception>(() => new SqLiteDatabase(notADatabase));
            }
            finally
            {
                // The text file is removed even when the assert fails.
                File.Delete(notADatabase);
            }
        }
    }
}
