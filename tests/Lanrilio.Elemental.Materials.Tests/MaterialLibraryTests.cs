/*
 * Tests how a material library matches a reading against its materials, and how element range
 * specifications, curve-shaped specifications and material names behave. The helpers build a small
 * library of two Fe-based materials and one Cu-based one. Readings hold standard-deviation results
 * in percent unless a unit is given. Most tests pass such a reading to MaterialLibrary or its
 * lookup extensions and check which material wins, with what assessment and quality. The later
 * tests work on single specifications against hand-computed numbers.
 */
using System;
using System.IO;
using System.Linq;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Xunit;

namespace Lanrilio.Elemental.Materials.Tests
{
    public class MaterialLibraryTests
    {
        /// <summary>
        /// Builds a material on the given base element with a 0.5 % tramp limit, one SHORT_NAME,
        /// and one percent range per tuple in the order given. ElementAssessments is later expected
        /// to report the elements in that same order.
        /// </summary>
        static Material material(string name, string @base, params (string Symbol, float Min, float Max)[] ranges)
        {
            var material = new Material { Base = new Element(@base), TrampLimit = 0.5f, TrampLimitUnit = Unit.PERCENT };
            material.Names.Add(new MaterialName(name, MaterialName.NameType.SHORT_NAME));
            foreach (var (symbol, min, max) in ranges)
                material.ElementRangeSpecifications.Add(new ElementRangeSpecification(new Element(symbol), Unit.PERCENT, min, max));
            return material;
        }

        static MaterialLibrary library()
        {
            // Version here is System.Version 1.2, and the library is marked for ALLOY_INDUSTRIAL
            // readings.
            var library = new MaterialLibrary("Steels", new Version(1, 2), Reading.ReadingFlags.ALLOY_INDUSTRIAL);
            library.Add(material("304", "Fe", ("Cr", 18f, 20f), ("Ni", 8f, 10.5f), ("Mo", 0f, 0.5f)));
            library.Add(material("316L", "Fe", ("Cr", 16f, 18f), ("Ni", 10f, 14f), ("Mo", 2f, 3f)));
            library.Add(material("CuZn37", "Cu", ("Cu", 62f, 64f), ("Zn", 36f, 38f)));
            return library;
        }

        /// <summary>
        /// Every result gets error 0.2, the same argument 2, and an empty data collection, in
        /// percent unless another unit is passed.
        /// </summary>
        static Reading.Result.StdDev result(string name, float value, Unit unit = Unit.PERCENT) =>
            new Reading.Result.StdDev(name, value, 0.2f, 2, unit, new DataCollection<DataEntry, DataEntryId>());

        /// <summary>
        /// All readings share one number, date, device and source, and differ only in flags, data
        /// and results.
        /// </summary>
        static Reading reading(Reading.ReadingFlags flags, DataCollection<DataEntry, DataEntryId> data, params Reading.Result[] results) =>
            new Reading(11, new DateTime(2024, 3, 5), DeviceType.XL3, "XL3-1", Reading.ReadingType.DEVICE_READING, flags, ReadingSource.DEVICE, data, null, null, results);

        /// <summary>
        /// Cr 17, Ni 11.5 and Mo 2.4 fall inside the 316L ranges (16–18, 10–14, 2–3). Each one
        /// misses its 304 range (18–20, 8–10.5, 0–0.5).
        /// </summary>
        static Reading steelReading(DataCollection<DataEntry, DataEntryId> data = null) => reading(Reading.ReadingFlags.ALLOY_INDUSTRIAL, data,
            result("Fe", 68f), result("Cr", 17f), result("Ni", 11.5f), result("Mo", 2.4f));

        [Fact]
        public void ReadingIsAssessedAgainstTheLibrary()
        {
            // Only 316L comes back, with quality 1 since all three of its ranges contain the
            // reading. Fe is not listed: it is the base and has no range of its own.
            var matches = library().GetBestMatches(steelReading());

            // 304 and CuZn37 fall below the minimum assessment of 0.
            var best = Assert.Single(matches);
            Assert.Equal("316L", best.Material.Name);
            Assert.Equal(1f, best.Quality);
            Assert.Equal(new[] { "Cr", "Ni", "Mo" }, best.ElementAssessments.Select(assessment => assessment.Element.Symbol));
            Assert.Equal("Steels", best.Library.Name);
        }

        [Fact]
        public void LibrarySavedAndLoadedStillAssesses()
        {
            var stream = new MemoryStream();
            // The library is written into the stream and read back from that same stream.
            library().GetSerializedData(stream);

            var loaded = MaterialLibrary.FromSerializedData(stream);

            Assert.Equal(("Steels", new Version(1, 2), Reading.ReadingFlags.ALLOY_INDUSTRIAL), (loaded.Name, loaded.Version, loaded.Compatability));
            // Loading sets each material's ParentLibrary back to the loaded library.
            Assert.All(loaded.Materials, material => Assert.Same(loaded, material.ParentLibrary));
            // Index 2 is the Mo range, the third tuple given for 316L, so range order survives the
            // save and load.
            var spec = Assert.IsType<ElementRangeSpecification>(loaded["316L", MaterialName.NameType.SHORT_NAME].ElementRangeSpecifications[2]);
            Assert.Equal(("Mo", 2f, 3f), (spec.Element.Symbol, spec.SpecifiedMinimum.Value, spec.SpecifiedMaximum.Value));
            Assert.Equal("316L", loaded.GetBestMatches(steelReading())[0].Material.Name);
        }

        [Fact]
        public void AnalyserTopMatchIsFoundInTheLibrary()
        {
            // The analyser's own match data: one match, named 304, at index 0.
            var data = new DataCollection<DataEntry, DataEntryId> { new DataEntry(DataEntryId.NUMBER_OF_MATCHES, 1), new DataEntry(DataEntryId.MATCH_NAMES, "304", 0) };

            var reading304 = reading(Reading.ReadingFlags.ALLOY_INDUSTRIAL, data, result("Fe", 70f), result("Cr", 19f), result("Ni", 9f), result("Mo", 0.2f));

            // The reading's Cr 19, Ni 9 and Mo 0.2 lie inside all three 304 ranges, and the
            // expected assessment for that is 2.
            var match = library().GetMaterialFromTopMatch(reading304);

            Assert.Equal(("304", 2f), (match.Material.Name, match.Assessment));
            // steelReading has no data, so there is no top match and the result is null.
            Assert.Null(library().GetMaterialFromTopMatch(steelReading()));
        }

        [Fact]
        public void MaterialsAreFoundByName()
        {
            var libraries = new[] { library() };

            // "316 L" with a space still finds 316L.
            Assert.Equal("316L", libraries.GetBestMaterialsByName(steelReading(), "316 L").First().Name);
            // Lowercase "zn" finds CuZn37, so the contains check ignores case; the two steels do
            // not contain it and are left out.
            Assert.Equal(new[] { "CuZn37" }, libraries.GetMaterialsWhereNameContains(steelReading(), "zn").Select(match => match.Name));
            // An AREA_CONCENTRATION reading does not suit the ALLOY_INDUSTRIAL library, so even an
            // exact name returns nothing.
            Assert.Empty(libraries.GetBestMaterialsByName(reading(Reading.ReadingFlags.AREA_CONCENTRATION, null), "316L"));
        }

        [Fact]
        public void MaterialWhereNameEqualsIsTheOneOfThatName()
        {
            var steels = library();
            // Adds 316 next to 316L, so the exact name has to be chosen over a longer name that
            // starts the same way.
            steels.Add(material("316", "Fe", ("Cr", 16f, 18f), ("Ni", 10f, 14f)));
            var libraries = new[] { steels };

            Assert.Equal("316", libraries.GetMaterialWhereNameEquals(steelReading(), "316").Name);
            // "31" is only a prefix, and equality needs the whole name, so no material is
            // returned.
            Assert.Null(libraries.GetMaterialWhereNameEquals(steelReading(), "31"));
        }

        [Fact]
        public void IncompatibleReadingsAndLowBasesAreNotAssessed()
        {
            // An incompatible reading gives null here, not an empty list.
            Assert.Null(library().GetBestMatches(reading(Reading.ReadingFlags.DARK_MATRIX, null, result("Cr", 17f))));
            // A library built with the parameterless constructor is expected not to be compatible
            // with the steel reading.
            Assert.False(new MaterialLibrary().IsCompatible(steelReading()));

            // Cu is the base of CuZn37 and below 20 %, so only the steels are assessed; in ppm
            // 680000 is 68 % and passes.
            var copperPoor = reading(Reading.ReadingFlags.ALLOY_INDUSTRIAL, null, result("Cu", 5f), result("Fe", 680000f, Unit.PPM));
            Assert.False(library().Materials[2].PreCheckReading(copperPoor));
            Assert.True(library().Materials[0].PreCheckReading(copperPoor));
            // A reading with no Cu result at all passes the CuZn37 pre-check. copperPoor, with Cu
            // present at 5 %, fails it.
            Assert.True(library().Materials[2].PreCheckReading(reading(Reading.ReadingFlags.ALLOY_INDUSTRIAL, null, result("Cr", 1f))));

            // A material sharing no element with the reading gets the sentinel assessment.
            var none = library().Materials[2].AssessReading(reading(Reading.ReadingFlags.ALLOY_INDUSTRIAL, null, result("Ti", 99f)));
            Assert.Equal((-1_000_000f, 0f), (none.Assessment, none.Quality));
        }

        [Fact]
        public void RangeSpecificationRules()
        {
            // The expected assessments equal the range midpoint 17, times the weight 2, times the
            // quality. That gives 34 × 1 = 34, 34 × 0.75 = 25.5 and 34 × −0.25 = −8.5.
            var spec = new ElementRangeSpecification(new Element("Cr"), Unit.PERCENT, 16f, 18f) { MatchingWeight = 2f };
            IElementRangeSpecification asInterface = spec;
            Reading.Result.StdDev stdDev(float value, float error) => new Reading.Result.StdDev("Cr", value, error, 2, Unit.PERCENT, null);

            Assert.Equal((34f, 1f), asInterface.AssessResult(stdDev(17f, 0.5f)));
            // Two sigma width 1, 0.5 below the minimum: quality 1 - 0.5² in normal, -0.5² in TRAMP mode.
            Assert.Equal((25.5f, 0.75f), asInterface.AssessResult(stdDev(15.5f, 1f)));
            Assert.Equal((-8.5f, -0.25f), asInterface.AssessTrampResult(stdDev(15.5f, 1f)));
            // MinMax falls linearly over the distance to the reading's own minimum.
            Assert.Equal((0f, 0f), asInterface.AssessResult(new Reading.Result.MinMax("Cr", 15f, 14f, 16f, Unit.PERCENT, null)));
            // Matching limits take priority over the specified ones; limits are converted to the result unit.
            spec.MatchingMinimum = 15f;
            // 155000 ppm is 15.5 %, which is below the specified 16 but inside the matching 15–18,
            // so trust is 1.
            Assert.Equal(1f, asInterface.AssessResult(new Reading.Result.StdDev("Cr", 155000f, 10f, 2, Unit.PPM, null)).Trust);
            // 700000 ppm is 70 %, above the 50 % minimum, and with no maximum set the quality is
            // 1.
            Assert.Equal(1f, new ElementRangeSpecification(new Element("Fe"), Unit.PERCENT) { SpecifiedMinimum = 50f }.AssessResult(new Reading.Result.StdDev("Fe", 700000f, 10f, 2, Unit.PPM, null)).Item2);
            // A result in milligrams cannot be compared with the percent range, and the call
            // throws Exception.
            Assert.Throws<Exception>(() => asInterface.AssessResult(new Reading.Result.StdDev("Cr", 1f, 1f, 2, Unit.MG, null)));
            // A null result throws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => asInterface.AssessTrampResult(null));
        }

        [Fact]
        public void CurveAdjustedSpecificationInterpolatesAndExtrapolates()
        {
            var spec = new CurveAdjustedElementRangeSpecification(new Element("Ni"), Unit.PERCENT);
            // The points are added out of X order.
            spec.AssessmentPointAddRanage(new[] { new Vector2(20f, 1f), new Vector2(10f, 0f), new Vector2(15f, 1f), new Vector2(25f, 0f) });
            Reading.Result.StdDev ni(float value) => new Reading.Result.StdDev("Ni", value, 1f, 2, Unit.PERCENT, null);

            // The graph keeps its points sorted by X, whatever order they were added in.
            Assert.Equal(new[] { 10f, 15f, 20f, 25f }, spec.AssessmentGraph.Select(point => point.X));
            // The expected 17.5 is the middle of the two quality-1 points, 15 and 20, times the
            // quality 1 found at 15.
            Assert.Equal((17.5f, 1f), spec.AssessResult(ni(15f)));
            // 12.5 is halfway between (10, 0) and (15, 1), so the quality is 0.5 and the
            // assessment is 17.5 × 0.5 = 8.75.
            Assert.Equal((8.75f, 0.5f), spec.AssessResult(ni(12.5f)));
            // At 8, below the first point at 10, the expected quality is −2 and the assessment
            // 17.5 × −2 = −35.
            Assert.Equal((-35f, -2f), spec.AssessResult(ni(8f)));
            // A second point at X 15 is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => spec.AssessmentPointAdd(new Vector2(15f, 0.5f)));
            Assert.Throws<NotSupportedException>(() => spec.AssessTrampResult(ni(15f)));
            // Assessing against a curve with no points throws Exception.
            Assert.Throws<Exception>(() => new CurveAdjustedElementRangeSpecification(new Element("Ni"), Unit.PERCENT).AssessResult(ni(15f)));
        }

        [Fact]
        public void MaterialNamesParseAndCompare()
        {
            // The text before the bar gives the NameType; the rest is the name.
            var name = new MaterialName("SHORT_NAME|X5CrNi18-10");

            Assert.Equal((MaterialName.NameType.SHORT_NAME, "X5CrNi18-10"), (name.Type, name.Name));
            Assert.Equal("SHORT_NAME|X5CrNi18-10", name.ToString());
            Assert.Equal(1f, name.CompareName("X5CrNi18-10"));
            // A blank name scores 0 against the stored name.
            Assert.Equal(0f, name.CompareName(" "));
            // Text without a bar has no type part and is refused. A name that itself contains a
            // bar is refused as well.
            Assert.Throws<ArgumentException>(() => new MaterialName("X5CrNi18-10"));
            Assert.Throws<ArgumentException>(() => new MaterialName("a|b", MaterialName.NameType.OTHER));
        }
    }
}
