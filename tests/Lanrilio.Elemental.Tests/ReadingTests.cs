/*
 * Unit tests for the generalized reading model. They cover condition queries built from
 * Readings.Where, Reading serialization, Katana spectrum export as EMSA text, the element and unit
 * tables, range grading of results, and the DataCollection rules for single and indexed entries.
 * The two local helpers build every reading with the same data: a match name at index 0, a live
 * time of 10, a login string ending in the reading number, and one user entry, Lot = A7. Each test
 * then changes only what it checks.
 */
using System;
using System.Globalization;
using System.Linq;
using Lanrilio.Elemental.Extentions;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Extentions;
using Xunit;
using Comparison = Lanrilio.Elemental.Generalized.Condition.Comparison<int>;

namespace Lanrilio.Elemental.Tests
{
    public class ReadingTests
    {
        static Reading reading(int number, DeviceType deviceType, Reading.ReadingFlags flags, string match, params Reading.Result[] results)
        {
            // MATCH_NAMES is added with an index, as a list entry, while the other ids are single
            // entries without one. The TryGetEntry and indexer tests rely on this difference.
            var data = new DataCollection<DataEntry, DataEntryId> { new DataEntry(DataEntryId.MATCH_NAMES, match, 0), new DataEntry(DataEntryId.XRF_LIVE_TIME, 10f), new DataEntry(DataEntryId.USER_LOGIN, "anna" + number) };
            var userData = new DataCollection<UserDataEntry<string>, string> { new UserDataEntry<string>("Lot", "A7", false) };
            // Additional data is null. The serial number is built from the number, e.g. "SN4" for
            // reading 4, which the serialization test checks.
            return new Reading(number, new DateTime(2024, 3, 5), deviceType, "SN" + number, Reading.ReadingType.DEVICE_READING, flags, ReadingSource.DEVICE, data, userData, null, results);
        }

        /// <summary>
        /// Defaults to error 0.2 at sigma 2 in percent. The grading test relies on sigma 2 when it
        /// turns an error into a width.
        /// </summary>
        static Reading.Result.StdDev stdDev(string name, float value, float error = 0.2f, Unit unit = Unit.PERCENT) =>
            new Reading.Result.StdDev(name, value, error, 2, unit, new DataCollection<DataEntry, DataEntryId>());

        [Fact]
        public void ConditionQueryMatchesOnlyTheReadingsItDescribes()
        {
            // Only steel passes every term. Brass loses its Lot entry although its login would
            // match the second listed value, and katana fails on device type.
            var steel = reading(1, DeviceType.XL3, Reading.ReadingFlags.ALLOY_INDUSTRIAL, "316L");
            var brass = reading(2, DeviceType.XL3, Reading.ReadingFlags.ALLOY_INDUSTRIAL, "CuZn37");
            brass.UserData.Remove("Lot");
            var katana = reading(3, DeviceType.KT100, Reading.ReadingFlags.ALLOY_INDUSTRIAL, "316L");
            // The terms are ANDed: device type XL3, a login containing either value regardless of
            // case, and Lot equal to A7.
            var condition = Readings.Where.DeviceTypeIs(DeviceType.XL3)
                .DataIs(new DataEntryCompare<DataEntryId>(DataEntryId.USER_LOGIN, Relation.CONTAINS_IGNORE_CASE, "ANNA1", "ANNA2"))
                .UserDataIs(new DataEntryCompare<string>("Lot", Relation.EQUAL, "A7"));

            Assert.Equal(new[] { steel }, new[] { steel, brass, katana }.Where(condition.MeetsCondition));
            Assert.True(Readings.All.MeetsCondition(brass));
        }

        [Fact]
        public void ConditionTermsCombineAsDocumented()
        {
            var plain = reading(5, DeviceType.XL3, Reading.ReadingFlags.ALLOY_INDUSTRIAL, "X");
            var combined = reading(9, DeviceType.XL3, Reading.ReadingFlags.ALLOY_INDUSTRIAL | Reading.ReadingFlags.TEST_RESULT, "X");

            // Flags match the whole value, device numbers are ORed.
            var flags = Readings.Where.FlagsHas(Reading.ReadingFlags.ALLOY_INDUSTRIAL);
            Assert.True(flags.MeetsCondition(plain));
            Assert.False(flags.MeetsCondition(combined));
            // With number 5 the EQUAL 5 term holds; with number 9 the GREATER 8 term holds. Number
            // 6 meets neither and fails.
            var numbers = Readings.Where.DeviceNumberIs(new Comparison(5, Relation.EQUAL)).DeviceNumberIs(new Comparison(8, Relation.GREATER));
            Assert.True(numbers.MeetsCondition(plain) && numbers.MeetsCondition(combined));
            Assert.False(numbers.MeetsCondition(reading(6, DeviceType.XL3, Reading.ReadingFlags.NONE, "X")));

            // A missing entry passes NOT_EQUAL and fails EQUAL; user data the reading lacks fails.
            Assert.True(Readings.Where.DataIs(new DataEntryCompare<DataEntryId>(DataEntryId.USER_LOGIN, Relation.NOT_EQUAL, "bob")).MeetsCondition(plain));
            Assert.False(Readings.Where.DataIs(new DataEntryCompare<DataEntryId>(DataEntryId.USER_LOGIN, Relation.EQUAL, "bob")).MeetsCondition(plain));
            Assert.False(Readings.Where.UserDataIs(new DataEntryCompare<string>("Heat", Relation.NOT_EQUAL, "1")).MeetsCondition(plain));
            // A float entry compares with a float or a double operand: 10f meets GREATER_OR_EQUAL
            // 10f and also EQUAL 10d.
            Assert.True(Readings.Where.DataIs(new DataEntryCompare<DataEntryId>(DataEntryId.XRF_LIVE_TIME, Relation.GREATER_OR_EQUAL, 10f)).MeetsCondition(plain));
            Assert.True(Readings.Where.DataIs(new DataEntryCompare<DataEntryId>(DataEntryId.XRF_LIVE_TIME, Relation.EQUAL, 10d)).MeetsCondition(plain));
            // Readings.All takes no further terms; adding one must throw a plain Exception.
            Assert.Throws<Exception>(() => Readings.All.DeviceTypeIs(DeviceType.XL3));
        }

        [Fact]
        public void ReadingSurvivesSerialization()
        {
            var original = reading(4, DeviceType.XL3, Reading.ReadingFlags.ALLOY_INDUSTRIAL, "316L", stdDev("Fe", 70f),
                new Reading.Result.MinMax("Cr", 18f, 17.5f, 18.4f, Unit.PERCENT, new DataCollection<DataEntry, DataEntryId>()));
            // The copy must keep the storage id set here and the storage timestamp.
            original.SetStorage(12);

            // Both result subclasses must come back as their own types, with their extra fields
            // Error and Maximum intact.
            var copy = original.Serialize().Deserialize<Reading>();

            Assert.Equal((12L, 4, "SN4", Reading.ReadingFlags.ALLOY_INDUSTRIAL), (copy.StorageId.Value, copy.Number, copy.SerialNumber, copy.Flags));
            Assert.Equal(original.StorageTimeStamp, copy.StorageTimeStamp);
            Assert.Equal("316L", copy.Data.Single(entry => entry.Id == DataEntryId.MATCH_NAMES).Value);
            Assert.Equal("A7", copy.UserData["Lot"].Value);
            Assert.Equal(0.2f, Assert.IsType<Reading.Result.StdDev>(copy.Results[0]).Error);
            Assert.Equal(18.4f, Assert.IsType<Reading.Result.MinMax>(copy.Results[1]).Maximum);
        }

        [Fact]
        public void KatanaSpectraAreExportedAsEmsaOnlyForKatanaReadings()
        {
            // Each point carries four numbers. The spectrum is stored in Data in serialized form
            // under KATANA_SPECTRA at index 0.
            var spectrum = new Katana.Spectrum(new[] { new Katana.Spectrum.Point(400, 5, 0, 4), new Katana.Spectrum.Point(401, 6, 0, 5) });
            var data = new DataCollection<DataEntry, DataEntryId> { new DataEntry(DataEntryId.KATANA_SPECTRA, spectrum.Serialize(), 0), new DataEntry(DataEntryId.KATANA_SCAN_NAME, "scan") };
            var userData = new DataCollection<UserDataEntry<string>, string> { new UserDataEntry<string>("Lot", "A7", false) };
            var katana = new Reading(1, DateTime.Now, DeviceType.KT100, "K1", Reading.ReadingType.DEVICE_READING, Reading.ReadingFlags.NONE, ReadingSource.DEVICE, data, userData, null, null);

            // Three texts are expected. The first is titled from the Lot user value and the scan
            // name and lists two points, the second is null, and the third lists the second
            // point's fourth number as "401, 5".
            var emsa = katana.GetSpectraAsEmsa();

            Assert.Equal(3, emsa.Length);
            Assert.Contains("#TITLE       :A7 - scan Original", emsa[0]);
            Assert.Contains("#NPOINTS     :2", emsa[0]);
            Assert.Null(emsa[1]);
            Assert.Contains("401, 5 ", emsa[2]);
            // An XL3 reading has no Katana spectra, so the export throws instead of returning
            // empty texts.
            Assert.Throws<NotSupportedException>(() => reading(1, DeviceType.XL3, Reading.ReadingFlags.NONE, "X").GetSpectraAsEmsa());
        }

        [Fact]
        public void EmsaNumbersDoNotDependOnTheCulture()
        {
            var culture = CultureInfo.CurrentCulture;
            // German formatting uses a decimal comma. The export must still write points, and the
            // finally block restores the culture even if an assertion fails.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var emsa = new Katana.Spectrum(new[] { new Katana.Spectrum.Point(400.5, 5.5, 0, 0), new Katana.Spectrum.Point(401, 6, 0, 0) }).GetEmsa("x", DateTime.Now);

                // The step between the two x values: 401 − 400.5 = 0.5.
                Assert.Contains("#XPERCHAN    :0.5", emsa[0]);
                Assert.Contains("400.5, 5.5 ", emsa[0]);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ElementsAndResultNamesFollowTheSymbolTable()
        {
            // Symbols are looked up regardless of case ("fe" gives Z 26), atomic numbers run from
            // 1 to 118, and the parameterless Element is the balance "Bal".
            Assert.Equal(26, new Element("fe").Z);
            Assert.Equal("H", new Element(1).Symbol);
            Assert.Equal("Bal", new Element().Symbol);
            Assert.Equal("Og", new Element(118).Symbol);
            Assert.Throws<ArgumentOutOfRangeException>(() => new Element(119));
            Assert.Throws<ArgumentException>(() => new Element("Xx"));

            // The result type follows from the name: an element symbol, Bal, LEC, and a name
            // outside the table, such as Karat, as USER.
            Assert.Equal(Reading.Result.ResultType.ELEMENT, stdDev("Fe", 1).Type);
            Assert.Equal(Reading.Result.ResultType.BALANCE, stdDev("Bal", 1).Type);
            Assert.Equal(Reading.Result.ResultType.CORRECTION, stdDev("LEC", 1).Type);
            Assert.Equal(Reading.Result.ResultType.USER, stdDev("Karat", 1).Type);
        }

        [Fact]
        public void UnitsConvertOnlyWithinTheirType()
        {
            // 1 % equals 10000 ppm. A conversion from percent to mg crosses unit types and throws.
            Assert.Equal(10000f, Unit.PERCENT.GetConvertToFactor(Unit.PPM));
            Assert.Throws<Exception>(() => Unit.PERCENT.GetConvertToFactor(Unit.MG));
            // ToUnit trims spaces but keeps case: " ppm " is PPM, "PPM" is OTHER, and an empty
            // text gives NONE.
            Assert.Equal(Unit.PPM, " ppm ".ToUnit());
            Assert.Equal(Unit.OTHER, "PPM".ToUnit());
            Assert.Equal(Unit.NONE, "".ToUnit());
        }

        [Fact]
        public void RangeSpecificationGradesInsideOutsideAndTramp()
        {
            var spec = new SimpleElementRangeSpecification(new Element("Cr"), 16f, 18f, Unit.PERCENT);
            IElementRangeSpecification asInterface = spec;

            // In every pair here, the first number is 17 times the trust: 17 × 1, then 17 × 0.5 =
            // 8.5, then 17 × −0.25 = −4.25.
            Assert.Equal((17f, 1f), asInterface.AssessResult(stdDev("Cr", 17f)));
            // Error 1 at two sigma is a width of 1; 0.5 below the minimum halves the trust.
            Assert.Equal((8.5f, 0.5f), spec.AssessResult(stdDev("Cr", 15.5f, 1f)));
            // In TRAMP mode the same distance costs -(0.5)².
            Assert.Equal((-4.25f, -0.25f), asInterface.AssessTrampResult(stdDev("Cr", 15.5f, 1f)));
            // Limits are converted into the result's unit.
            Assert.Equal(1f, spec.AssessResult(stdDev("Cr", 170000f, 100f, Unit.PPM)).Trust);
            // 700000 ppm is 70 %, above a 50 % minimum with no maximum, so the trust is 1.
            Assert.Equal(1f, new SimpleElementRangeSpecification(new Element("Fe"), 50f, null, Unit.PERCENT).AssessResult(stdDev("Fe", 700000f, 100f, Unit.PPM)).Trust);
            // mg cannot be converted to percent, so grading throws just as GetConvertToFactor
            // does.
            Assert.Throws<Exception>(() => spec.AssessResult(stdDev("Cr", 1f, 0.1f, Unit.MG)));
            Assert.Throws<ArgumentNullException>(() => spec.AssessTrampResult(null));
        }

        [Fact]
        public void UserDataIsSetOverANullValueAndComparedByContent()
        {
            var heat = new UserDataEntry<string>("Heat", null, false);
            heat.Value = "H1";

            Assert.Equal("H1", heat.Value);
            // new string('7', 2) builds "77" as a separate string instance, so the equality has to
            // compare content.
            Assert.True(new UserDataEntry<string>("Lot", new string('7', 2), false).Equals(new UserDataEntry<string>("Lot", "77", false)));
        }

        [Fact]
        public void AuditMessagesMapToResults()
        {
            // Device message texts map to audit results. The lower-case fragment maps to NONE, so
            // a partial or differently cased text is not recognised.
            Assert.Equal(XL23D.Audit.Result.LOW_KARAT, XL23D.Audit.FromString("Warnung: Niedriger Karatwert"));
            Assert.Equal(XL23D.Audit.Result.GOLD_PLATE_SUSPECT, XL23D.Audit.FromString("Gold Plate Suspect / High Ni Content"));
            Assert.Equal(XL23D.Audit.Result.NONE, XL23D.Audit.FromString("gold plate suspect"));
        }

        [Fact]
        public void DataEntriesRejectUnknownTypesAndDuplicates()
        {
            // A long value is not an accepted DataEntry type.
            Assert.Throws<NotSupportedException>(() => new DataEntry(DataEntryId.UNIT, 1L));
            var data = new DataCollection<DataEntry, DataEntryId> { new DataEntry(DataEntryId.MATCH_NAMES, "a", 0), new DataEntry(DataEntryId.MATCH_NAMES, "b", 1) };
            // A list id is unique per index: a second entry at index 1 is rejected, and the count
            // stays at two.
            Assert.Throws<ArgumentException>(() => data.Add(new DataEntry(DataEntryId.MATCH_NAMES, "c", 1)));
            Assert.Equal(2, data.Count(DataEntryId.MATCH_NAMES));
        }

        [Fact]
        public void TryGetEntryByIdAloneIsFalseForAListId()
        {
            var data = new DataCollection<DataEntry, DataEntryId> { new DataEntry(DataEntryId.MATCH_NAMES, "a", 0), new DataEntry(DataEntryId.USER_LOGIN, "anna") };

            // Looking up by id alone returns false for a list id even though it holds an entry;
            // the single login entry is found.
            Assert.False(data.TryGetEntry(DataEntryId.MATCH_NAMES, out _));
            Assert.True(data.TryGetEntry(DataEntryId.USER_LOGIN, out var login) && (string)login.Value == "anna");
        }

        [Fact]
        public void IndexerThrowsTheDocumentedExceptions()
        {
            var data = new DataCollection<DataEntry, DataEntryId> { new DataEntry(DataEntryId.MATCH_NAMES, "a", 0) };

            // A missing single id throws IdNotFoundException, a list id without an index throws
            // NotSupportedException, and a list id with an absent index throws
            // IdNotFoundException.
            Assert.Throws<IdNotFoundException>(() => data[DataEntryId.USER_LOGIN]);
            Assert.Throws<NotSupportedException>(() => data[DataEntryId.MATCH_NAMES]);
            Assert.Throws<IdNotFoundException>(() => data[DataEntryId.MATCH_NAMES, 1]);
        }

        [Fact]
        public void RemovingAListEntryShiftsTheLaterOnesAcrossAGap()
        {
            // The indices are 0, 1 and 3, with a gap at 2. Removing index 0 moves each later entry
            // down by one, so b becomes 0 and c becomes 2, and the gap stays.
            var data = new DataCollection<DataEntry, DataEntryId> { new DataEntry(DataEntryId.MATCH_NAMES, "a", 0), new DataEntry(DataEntryId.MATCH_NAMES, "b", 1), new DataEntry(DataEntryId.MATCH_NAMES, "c", 3) };
            Assert.True(data.Remove(DataEntryId.MATCH_NAMES, 0));
            Assert.Equal(new[] { ("b", 0), ("c", 2) }, data.Select(entry => ((string)entry.Value, entry.Index)));
        }
    }
}
