/*
 * Extension methods that match a measurement reading against materials and material libraries.
 * AssessReading scores one material by letting each element range specification that has a
 * matching result assess it, then sums the scores and averages the qualities. PreCheckReading
 * decides whether a material is worth assessing at all by looking at its base and remainder
 * elements. GetBestMatches over materials chains the pre-check and the assessment, keeps matches
 * at or above a threshold and reports progress. The library overloads gather name-based or
 * reading-based matches from every library compatible with the reading, then sort them and cap
 * their number.
 */
using NLog;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace Lanrilio.Elemental.Materials
{
    public static class Extentions
    {
        /// <summary>
        /// Die erwartete Mindestkonzentration für eine Basis.
        /// </summary>
        private static float MIN_BASE_PERCENT = 20.0f;
        /// <summary>
        /// Score returned when no specification of the material has a result in the reading, so
        /// such a material stays below any int minAssessment greater than -1,000,000.
        /// </summary>
        private static float NO_RESULTS_ASSESSMENT = -1_000_000f;
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Matching is by element symbol against result name, ignoring case; the returned
        /// assessment carries the reading, the material, the summed score, the averaged quality and
        /// the per-element assessments ordered by atomic number.
        /// </summary>
        public static ReadingMaterialAssessment AssessReading(this Generalized.IMaterial material, Generalized.Reading reading)
        {
            // All three null checks throw ArgumentException, not ArgumentNullException.
            if (material == null)
            {
                throw new ArgumentException("Material is null.");
            }

            if (reading == null)
            {
                throw new ArgumentException("Reading is null.");
            }

            if (reading.Results == null)
            {
                throw new ArgumentException("Results are null.");
            }

            List<string> resultElements = reading.Results.Select(result => result.Name).ToList();

            List<Generalized.IElementRangeSpecification> remainingSpecifications = material.ElementRangeSpecifications?
                .Where(specification => specification?.Element?.Symbol != null && !resultElements.Contains(specification.Element.Symbol, StringComparer.InvariantCultureIgnoreCase)).ToList();

            ConcurrentStack<ElementAssessment> assessedResultsCollector = new ConcurrentStack<ElementAssessment>();

            // Specifications with a non-null symbol that also appears among the result names,
            // ignoring case; the list is null when the material has no specifications at all.
            List<Generalized.IElementRangeSpecification> specificationsWithResult = material.ElementRangeSpecifications?
                .Where(specification => specification?.Element?.Symbol != null && resultElements.Contains(specification.Element.Symbol, StringComparer.InvariantCultureIgnoreCase)).ToList();

            // Every result name that no specification of the material names (compared
            // case-sensitively here) gets a range from 0 up to the material's tramp limit, in its
            // tramp limit unit.
            List<Generalized.IElementRangeSpecification> trampSpecifications = resultElements
                .Where(resultElement => global::Lanrilio.Extentions.LinqExtentions.None(material.ElementRangeSpecifications, specification => specification.Element?.Symbol == resultElement))
                .Select<string, Generalized.IElementRangeSpecification>(resultElement => new ElementRangeSpecification(new Element(resultElement), material.TrampLimitUnit, 0f, material.TrampLimit)).ToList();

            // Covers both a null list and an empty one; returning here also keeps the later
            // division by specificationsWithResult.Count from ever dividing by zero.
            if (specificationsWithResult?.Any() != true)
            {
                logger.Trace($"No specifications with result gives assessment {NO_RESULTS_ASSESSMENT}, quality of 0.");
                return new ReadingMaterialAssessment(reading, material, NO_RESULTS_ASSESSMENT, 0.0f, null, null);
            }

            logger.Trace($"Assessing {specificationsWithResult.Count} specifications with result for {material?.Name ?? "NULL"} ...");
            // Specifications are assessed in parallel, so results go into a ConcurrentStack rather
            // than a List, and they arrive in no fixed order.
            Parallel.ForEach(specificationsWithResult, (specification) =>
            {
                // Uses the first result whose name equals the symbol ignoring case; one always
                // exists, because the specification was chosen for having a matching result name.
                // AssessResult yields a pair of assessment and quality.
                var assessmentResult = specification.AssessResult(reading.Results.FirstOrDefault(result => StringComparer.InvariantCultureIgnoreCase.Compare(result.Name, specification.Element.Symbol) == 0));
                var assessment = assessmentResult.Item1;
                var quality = assessmentResult.Item2;

                assessedResultsCollector.Push(new ElementAssessment(specification.Element, assessment, quality));
            });

            List<ElementAssessment> accScoresByIndex = new List<ElementAssessment>();
            // Draining the stack gives the results in arbitrary order, so they are sorted by
            // atomic number Z just below to give callers a stable order.
            while (assessedResultsCollector.TryPop(out ElementAssessment item))
            {
                accScoresByIndex.Add(item);
            }
            var assessedQualityRatedResultsByAtomicNumber = accScoresByIndex.OrderBy(result => result.Element.Z).ToArray();



            List<ElementAssessment> trampScoresByIndex = new List<ElementAssessment>();
            while (assessedResultsCollector.TryPop(out ElementAssessment item))
            {
                trampScoresByIndex.Add(item);
            }
            var assessedTrampResultsByAtomicNumber = trampScoresByIndex.OrderBy(result => result.Element.Z).ToArray();

            // The total score is a plain sum of the per-element assessments, so one strongly
            // negative element can outweigh several good ones.
            var totalAssessment = assessedQualityRatedResultsByAtomicNumber.Select(result => result.Assessment).Sum() +
                assessedTrampResultsByAtomicNumber.Select(result => result.Assessment).Sum();

            // Quality is the mean over the matched specifications, clamped at zero: qualities 0.8
            // and 0.6 over two specifications give 1.4 / 2 = 0.7, while a sum of -0.4 gives 0.
            var totalQuality = Math.Max((assessedQualityRatedResultsByAtomicNumber.Select(result => result.Quality).Sum() +
                assessedTrampResultsByAtomicNumber.Select(result => result.Quality).Sum()) / specificationsWithResult.Count, 0.0f);

            logger.Trace($"Assesment of {material?.Name ?? "NULL"} for reading {reading.Number} from {reading.SerialNumber} gives {totalAssessment}, quality of {totalQuality}.");

            return new ReadingMaterialAssessment(reading, material, totalAssessment, totalQuality, assessedQualityRatedResultsByAtomicNumber, assessedTrampResultsByAtomicNumber);
        }

        /// <summary>
        /// Returns true when the reading contains neither the base nor the remainder element, or
        /// when either one that is present passes preCheckElementResult; it returns false only when
        /// at least one of them is present and every one present fails. For example, a base present
        /// below the minimum with no remainder result gives false.
        /// </summary>
        public static bool PreCheckReading(this IBaseRemainderMaterial material, Generalized.Reading reading)
        {
            if (material == null)
            {
                throw new ArgumentException("Material is null.");
            }

            if (reading == null)
            {
                throw new ArgumentException("Reading is null.");
            }

            if (reading.Results == null)
            {
                throw new ArgumentException("Results are null.");
            }

            // Element abprüfen
            Generalized.Reading.Result possibleBase = null;
            Generalized.Reading.Result possibleRemainder = null;

            // Base and Remainder may be null; a null one is treated like an element missing from
            // the reading.
            if (material.Base != null)
            {
                possibleBase = reading.Results.Where(result => StringComparer.InvariantCultureIgnoreCase.Compare(result.Name, material.Base.Symbol) == 0).FirstOrDefault();
            }
            if (material.Remainder != null)
            {
                possibleRemainder = reading.Results.Where(result => StringComparer.InvariantCultureIgnoreCase.Compare(result.Name, material.Remainder.Symbol) == 0).FirstOrDefault();
            }
            // Kein Vergleichswert vorhanden, vom System als geeignete Legierung vorgeschlagen
            if (possibleBase == null && possibleRemainder == null)
            {
                return true;
            }

            if (possibleBase != null)
            {
                // Checking the base first means the remainder is only looked at when the base is
                // absent or fails.
                if (preCheckElementResult(possibleBase))
                {
                    logger.Trace($"Base element {material.Base.Symbol} from material {material?.Name ?? "NULL"} in result of reading {reading.Number} from {reading.SerialNumber}: {possibleBase.Value} > {MIN_BASE_PERCENT}, assessing reading.");
                    return true;
                }
            }

            if (possibleRemainder != null)
            {
                if (preCheckElementResult(possibleRemainder))
                {
                    logger.Trace($"Remainder element {material.Remainder.Symbol} in result of reading {reading.Number} from {reading.SerialNumber}: {possibleRemainder.Value} > {MIN_BASE_PERCENT}, assessing reading.");
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Durchsucht alle übergebenen Materialien auf Beage für das gegebene Ergebnis
        /// </summary>
        /// <param name="materials"></param>
        /// <param name="reading"></param>
        /// <param name="minAssessment"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        public static List<ReadingMaterialAssessment> GetBestMatches(
            this IEnumerable<IBaseRemainderMaterial> materials,
            Generalized.Reading reading,
            int minAssessment,
            System.Threading.CancellationToken cancellationToken,
            IProgress<float> progress)
        {
            // Any exception in the loop, including one from a null materials sequence or from an
            // assessment, is logged and turned into a null return, so callers must handle null as
            // well as an empty list.
            try
            {
                int processedMaterials = 0;
                // The count is taken up front only to scale progress from 0 to 100.
                int materialsToProcess = materials.Count();

                logger.Trace($"Checking {materialsToProcess} materials for reading with storage id {reading.StorageId?.ToString() ?? "NULL"} (#{reading.Number} from {reading.SerialNumber}).");

                List<ReadingMaterialAssessment> bestMatches = new List<ReadingMaterialAssessment>();

                foreach (IBaseRemainderMaterial material in materials)
                {
                    // Cancellation is checked once per material; matches gathered so far are still
                    // sorted and returned.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        logger.Trace($"Cancellation requested via token.");
                        break;
                    }

                    logger.Trace($"Considering {material.Name}, starting pre-check ...");
                    // (Falls von Materialbibliotheken implementiert) Bibliotheken mit passendem Reading erlauben die Prüfung über alle Materialien
                    if (material.PreCheckReading(reading))
                    {
                        // Only materials that pass the pre-check are assessed, and progress is
                        // reported only for those, so progress can jump over materials that were
                        // skipped.
                        ReadingMaterialAssessment assessment = material.AssessReading(reading);                        
                        if (assessment.Assessment >= minAssessment)
                        {
                            logger.Trace($"Adding {material.Name} to possible matches (assessment {assessment.Assessment}, quality {assessment.Quality}).");
                            bestMatches.Add(assessment);
                            // The list is re-sorted after every insertion by the ordering
                            // ReadingMaterialAssessment defines itself, and sorted once more
                            // before returning.
                            bestMatches.Sort();
                            // Progress counts the current material as done: the fifth of ten
                            // materials (processedMaterials 4) reports (4 + 1) * 100 / 10 = 50,
                            // capped at 100.
                            progress?.Report(Math.Min(((float)(processedMaterials + 1) * 100) / materialsToProcess, 100));
                        }
                        else
                        {
                            logger.Trace($"Discarding {material.Name} from possible matches (assessment {assessment.Assessment}, quality {assessment.Quality}).");
                            progress?.Report(Math.Min(((float)(processedMaterials + 1) * 100) / materialsToProcess, 100));
                        }
                    }                   

                    processedMaterials++;
                }

                logger.Trace($"Finished checking {processedMaterials} materials for reading with storage id {reading.StorageId} (#{reading.Number} from {reading.SerialNumber}).");

                bestMatches.Sort();
                return bestMatches;
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Error getting material matches for reading number {(reading?.Number)} from {(reading?.SerialNumber)}");
                return null;
            }
        }

        /// <summary>
        /// Results whose unit is not a concentration are always let through; for concentrations the
        /// value is converted to percent and compared with MIN_BASE_PERCENT. For example, a
        /// converted value of 25 passes against 20, while 15 fails.
        /// </summary>
        private static bool preCheckElementResult(Generalized.Reading.Result result)
        {
            if (global::Lanrilio.Elemental.Extentions.UnitExtentions.GetUnitType(result.Unit) == UnitType.CONCENTRATION)
            {
                if (result.Value * global::Lanrilio.Elemental.Extentions.UnitExtentions.GetConvertToFactor(result.Unit, Unit.PERCENT) >= MIN_BASE_PERCENT)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Libraries that are not compatible with the reading are skipped. maximumSuggestions
        /// limits each library and then the merged list again, so the result holds the best
        /// suggestions across all libraries.
        /// </summary>
        public static IEnumerable<MaterialNameAssessment> GetBestMaterialsByName(this IEnumerable<MaterialLibrary> materialLibraries, Generalized.Reading reading,
            string nameToCompare, int maximumSuggestions = int.MaxValue, float cutoffThreshold = 0.6667f)
        {
            List<MaterialNameAssessment> matches = new List<MaterialNameAssessment>();

            foreach (MaterialLibrary materialLibrary in materialLibraries)
            {
                if (materialLibrary.IsCompatible(reading))
                {
                    IEnumerable<MaterialNameAssessment> bestMatches = materialLibrary.GetBestMaterialsByName(nameToCompare, maximumSuggestions, cutoffThreshold);
                    if (bestMatches != null)
                    {
                        foreach (MaterialNameAssessment match in bestMatches)
                        {
                            matches.Add(match);
                        }
                    }
                }
            }

            // Negating CompareTo sorts by descending name assessment, so Take keeps the
            // highest-rated names.
            matches.Sort(new Comparison<MaterialNameAssessment>((a, b) => -a.Assessment.CompareTo(b.Assessment)));
            return matches.Take(maximumSuggestions).ToList();
        }

        /// <summary>
        /// Unlike the name-similarity search, these matches are not sorted: they keep library
        /// order, so the cap favours libraries that come first.
        /// </summary>
        public static IEnumerable<MaterialNameAssessment> GetMaterialsWhereNameContains(this IEnumerable<MaterialLibrary> materialLibraries, Generalized.Reading reading,
            string value, int maximumSuggestions = int.MaxValue)
        {
            List<MaterialNameAssessment> matches = new List<MaterialNameAssessment>();

            foreach (MaterialLibrary materialLibrary in materialLibraries)
            {
                if (materialLibrary.IsCompatible(reading))
                {
                    // Benutze alle Matches auch wenn die Note nicht stimmt, ist ja nur die Note
                    IEnumerable<MaterialNameAssessment> foundMatches = materialLibrary.GetMaterialsWhereNameContains(value, maximumSuggestions);

                    if (foundMatches != null)
                    {
                        foreach (MaterialNameAssessment match in foundMatches)
                        {
                            matches.Add(match);
                        }
                    }
                }
            }

            return matches.Take(maximumSuggestions).ToList();
        }

        public static MaterialNameAssessment GetMaterialWhereNameEquals(this IEnumerable<MaterialLibrary> materialLibraries, Generalized.Reading reading, string value)
        {
            List<MaterialNameAssessment> matches = new List<MaterialNameAssessment>();

            foreach (MaterialLibrary materialLibrary in materialLibraries)
            {
                if (materialLibrary.IsCompatible(reading))
                {
                    // Only names equal to the value count, not names that merely contain it. The
                    // first compatible library that yields one decides the result, and null is
                    // returned when none does.
                    IEnumerable<MaterialNameAssessment> foundMatches = materialLibrary.GetMaterialWhereNameEquals(value);

                    if (foundMatches != null)
                    {
                        foreach (MaterialNameAssessment match in foundMatches)
                        {
                            matches.Add(match);
                        }
                    }
                }
            }

            // Returns null when no compatible library yields a match.
            return matches.FirstOrDefault();
        }

        /// <summary>
        /// Each compatible library's reading matches are merged, sorted by descending assessment
        /// and capped at maximumSuggestions.
        /// </summary>
        public static IEnumerable<ReadingMaterialAssessment> GetBestMatches(this IEnumerable<MaterialLibrary> materialLibraries,
            Generalized.Reading reading, int maximumSuggestions = int.MaxValue)
        {
            List<ReadingMaterialAssessment> matches = new List<ReadingMaterialAssessment>();

            foreach (MaterialLibrary materialLibrary in materialLibraries)
            {
                if (materialLibrary.IsCompatible(reading))
                {
                    List<ReadingMaterialAssessment> bestMatches = materialLibrary.GetBestMatches(reading);
                    if (bestMatches != null)
                    {
                        foreach (ReadingMaterialAssessment match in bestMatches)
                        {
                            matches.Add(match);
                        }
                    }
                }
            }

            matches.Sort(new Comparison<ReadingMaterialAssessment>((a, b) => -a.Assessment.CompareTo(b.Assessment)));
            return matches.Take(maximumSuggestions).ToList();
        }

        /// <summary>
        /// Libraries are awaited one after another, not concurrently; each library's matches are
        /// sorted by descending assessment and appended, but the merged list is not sorted again,
        /// so the cap keeps earlier libraries' matches first.
        /// </summary>
        public static async Task<IEnumerable<ReadingMaterialAssessment>> GetBestMatchesAsync(this IEnumerable<MaterialLibrary> materialLibraries,
            Generalized.Reading reading,  System.Threading.CancellationToken cancellationToken, IProgress<float> progress, int maximumSuggestions = int.MaxValue)
        {
            List<ReadingMaterialAssessment> bestMatchesByLibrary = new List<ReadingMaterialAssessment>();
            
            int counter = 0;
            int total = materialLibraries.Count();
            // Each library owns an equal share of the overall 0–100 progress range.
            float percentagePerLibrary = 100.0f / total;
            logger.Trace($"Checking {total} factory libraries for reading with storage id {reading.StorageId} (#{reading.Number} from {reading.SerialNumber}).");
            foreach (MaterialLibrary library in materialLibraries)
            {
                logger.Trace($"Checking factory library '{library.Name ?? "NUll"}'.");
                if (cancellationToken.IsCancellationRequested)
                {
                    logger.Trace($"Cancellation requested via token.");
                    break;
                }

                // Maps a library's own 0–100 progress into its slice: with 4 libraries (25 each),
                // the third library (counter 2) reporting 40 gives 40 / 4 + 25 * 2 = 60. The outer
                // progress is used without a null check here.
                IProgress<float> taskProgress = new Progress<float>(taskPercent =>
                {
                    var progressValue = taskPercent / total + percentagePerLibrary * counter;
                    progress.Report(progressValue);
                });

                // A null result from a library is skipped rather than treated as an error.
                var matches = await library.GetBestMatchesAsync(reading, cancellationToken, taskProgress);
                if (matches != null)
                {
                    bestMatchesByLibrary = bestMatchesByLibrary.Concat(matches.OrderByDescending(assessment => assessment.Assessment)).ToList();
                }
                // The counter moves on only after the library's task has completed.
                counter++;
            }
            logger.Trace($"Finished checking {total} factory libraries for reading with storage id {reading.StorageId} (#{reading.Number} from {reading.SerialNumber}).");
            return bestMatchesByLibrary.Take(maximumSuggestions).ToList();
        }
    }
}
