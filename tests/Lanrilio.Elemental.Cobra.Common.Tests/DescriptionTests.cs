/*
 * Checks how template strings are filled from one reading, several readings or a single result.
 * Placeholders in braces become reading values, and the culture picks the words and the number
 * format. Broken input gives a fixed error text instead of an exception. Every reading shares
 * login, material, lot and one Fe result, so each test varies only what it asserts on.
 */
using System;
using System.Globalization;
using Lanrilio.Elemental.Cobra.Common.Extentions;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Elemental.XL23D;
using Xunit;
using Reading = Lanrilio.Elemental.Generalized.Reading;

namespace Lanrilio.Elemental.Cobra.Common.Tests
{
    public class DescriptionTests
    {
        static readonly CultureInfo english = CultureInfo.GetCultureInfo("en-US");
        static readonly CultureInfo german = CultureInfo.GetCultureInfo("de-DE");

        /// <summary>
        /// Fixed login, material, lot and an Fe result of 70.5 make the expected text known in
        /// advance; only number, time, result, serial, mode and lot vary.
        /// </summary>
        static Reading reading(int number, DateTime time, Reading.TestResult result, string serial = "12345", Mode mode = Mode.ALLOYALL_MODE, string lot = "A/7") =>
            Readings.Make(number, time, serial, testResult: result, mode: mode, login: "anna", material: "316L",
                userData: new (string, object)[] { ("Lot", lot) }, results: Readings.Result("Fe", 70.5f));

        [Fact]
        public void ReadingTemplateIsFilledFromTheReading()
        {
            var r = reading(7, new DateTime(2024, 3, 5, 14, 30, 0), Reading.TestResult.NEGATIVE);

            var text = r.GetDescription("{SerialNumbers} {TimeStamp,0:yyyy-MM-dd HH:mm} #{ReadingNumber} {Logins} {MaterialNames} {TestResult} {PassFailResult} {UserDataLot} {ResultValueFe}{Unknown} {{x}", english);

            // Traced: the serial gains the XL3- prefix, {Unknown} yields nothing so 70.5 is
            // followed directly by the space, and {{x} leaves a literal {x}.
            Assert.Equal("XL3-12345 2024-03-05 14:30 #7 anna 316L fail kein Ergebnis A/7 70.5 {x}", text);
        }

        [Fact]
        public void InvalidPathCharactersAreReplacedOnlyWhenAsked()
        {
            var r = reading(7, new DateTime(2024, 3, 5), Reading.TestResult.POSITIVE);

            Assert.Equal("A/7 pass", r.GetDescription("{UserDataLot} {TestResult}", english));
            // Under de-DE the positive result reads i.O., and only the replace flag turns the
            // slash of A/7 into an underscore.
            Assert.Equal("A_7 i.O.", r.GetDescription("{UserDataLot} {TestResult}", german, replaceInvalidPathChars: true));
        }

        [Fact]
        public void SeveralReadingsGiveJoinedDistinctValuesAndACombinedResult()
        {
            var readings = new[]
            {
                reading(2, new DateTime(2024, 3, 6), Reading.TestResult.POSITIVE, serial: "1"),
                reading(1, new DateTime(2024, 3, 5), Reading.TestResult.INCONCLUSIVE, serial: "2", lot: "B"),
                reading(3, new DateTime(2024, 3, 7), Reading.TestResult.POSITIVE, serial: "1"),
                reading(4, new DateTime(2024, 3, 8), Reading.TestResult.NEGATIVE, serial: "1", mode: Mode.ALLOY_PASS_FAIL),
            };

            var text = readings.GetDescriptionForOneOrMany("{NumberOfReadings}: {SerialNumbers} [{ReadingNumber}] {EarliestTimeStamp,0:dd.}-{LatestTimeStamp,0:dd.} {UserDataLot} {Logins} {TestResult}/{PassFailResult}", english, multiValueSeperator: "+");

            // Serials 1,2,1,1 join as distinct values in first-seen order, the reading number is
            // empty for several readings, the dates span the 5th to the 8th, and the four results
            // combine to inconclusive.
            Assert.Equal("4: XL3-1+XL3-2 [] 05.-08. A/7+B anna inconclusive/fail", text);
            Assert.Equal("#1", new[] { readings[1] }.GetDescriptionForOneOrMany("#{ReadingNumber}", english));
        }

        [Fact]
        public void BrokenInputGivesTheErrorTextInsteadOfThrowing()
        {
            var r = reading(7, new DateTime(2024, 3, 5), Reading.TestResult.POSITIVE);

            Assert.Equal("Reading-Template-Error", r.GetDescription(null, english));
            Assert.Equal("Multi-Reading-Template-Error", ((Reading[])null).GetDescriptionForOneOrMany("{SerialNumbers}", english));
            Assert.Equal("Result-Template-Error", Readings.Result("Fe", 1).GetDescription(null, english));
        }

        [Fact]
        public void ResultTemplateUsesTheCultureAndCleansTheName()
        {
            var result = Readings.Result("Cu/Zn", 12.345f);

            // 12.345 rounds to 12,35 with the German decimal comma, and the slash in the name
            // becomes an underscore.
            Assert.Equal("Cu_Zn: 12,35 PERCENT", result.GetDescription("{Name}: {Value:0.00} {Unit}", german, replaceInvalidPathChars: true));
            Assert.Equal("Cu/Zn: 12.35", result.GetDescription("{Name}: {Value:0.00}", english));
        }
    }
}
