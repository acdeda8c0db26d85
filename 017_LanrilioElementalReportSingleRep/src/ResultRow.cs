/*
 * Wraps one element's measured result, its range specification, or both, as one row of a
 * single-reading PDF report. The constructors store the result, the specification and the unit,
 * and read an optional coatings result entry from the result's data. When that coatings result has
 * a special-case string, it replaces the formatted value and blanks the error and LOD cells. The
 * formatting methods turn numbers into text with the unit's decimal digits. DrawHitIndicator
 * paints a colored bar showing whether the value, with its deviation, lies inside the specified
 * limits. StdDev results derive their LOD and non-detect state from error and sigma, while MinMax
 * results use their maximum and a non-detect data entry.
 */
using System;
using System.Globalization;
using System.Linq;
using Lanrilio;
using Lanrilio.Elemental;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Localization;
using Lanrilio.Elemental.Extentions;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using static Lanrilio.Elemental.Generalized.Reading;
using NLog;
using PdfSharp.Drawing;
using Lanrilio.Localization;

namespace Lanrilio.Elemental.Report.SingleReport
{
    public class ResultRow
    {
        // Static fields
        protected static Logger logger = LogManager.GetCurrentClassLogger();

        // Private fields
        private readonly Result result;
        /// <summary>
        /// Stays NONE unless the result's data holds a coatings result entry. Any value with a
        /// special-case string switches the row to text-only display.
        /// </summary>
        private readonly Result.CoatingsResult coatingsResult;
        /// <summary>
        /// Null for a measure-only row. Its limits are in specification.Unit and are multiplied
        /// into the row's unit before they are compared with Value.
        /// </summary>
        private readonly IElementRangeSpecification specification;
        /// <summary>
        /// Taken from the result when there is one, otherwise from the specification constructor's
        /// argument. It sets the decimal digits of every formatted number and is the target unit of
        /// limit conversion.
        /// </summary>
        private readonly Unit unit;

        /// <summary>
        /// Constructor for a measure result.
        /// </summary>
        /// <param name="result">The Result object.</param>
        /// <param name="valueRangeIndicationType">Type of range indication to display.</param>
        /// <param name="isRemainder">Whether it is Remainder results.</param>
        public ResultRow(Result result, ValueRangeIndicationTypes valueRangeIndicationType, bool isRemainder = false) 
            : this(result, null, valueRangeIndicationType, isRemainder)
        { }

        /// <summary>
        /// Constructor for a specification result.
        /// </summary>
        /// <param name="specification">The specification.</param>
        /// <param name="unit">The unit of this remainder row.</param>
        /// <param name="valueRangeIndicationType">Type of range indication to display.</param>
        public ResultRow(IElementRangeSpecification specification, Unit unit, ValueRangeIndicationTypes valueRangeIndicationType) 
            : this(null, specification, valueRangeIndicationType, false)
        {
            // The chained constructor sets unit only from a result, so a specification-only row
            // gets its unit here.
            this.unit = unit;
        }

        /// <summary>
        /// Main constructor, used by both others; either result or specification may be null. A
        /// name mismatch between them is only logged, and the row is still built.
        /// </summary>
        public ResultRow(Result result, IElementRangeSpecification specification, 
            ValueRangeIndicationTypes valueRangeIndicationType, bool isRemainder = false)
        {
            this.result = result;
            this.specification = specification;

            // Default for rows without a result, or whose result data lacks the entry.
            coatingsResult = Result.CoatingsResult.NONE;

            if (result != null)
            {
                unit = result.Unit;

                // The entry value is cast straight to the enum, so it must hold a CoatingsResult
                // value.
                if (result.Data.TryGetEntry(DataEntryId.XL23D_COATINGS_RESULT, out DataEntry entry))
                {
                    coatingsResult = (Result.CoatingsResult)entry.Value;
                }
            }

            IsRemainder = isRemainder;
            ValueRangeIndicationType = valueRangeIndicationType;

            // Check if we have a result and a specification, but their names doesn't match
            if (result != null && specification != null && 
                (result.Name == null || !result.Name.Equals(specification.Element?.Symbol)))
            {
                // A null result name also counts as a mismatch here, and construction continues
                // after the warning.
                logger.Warn($"Element name of specification and result do not match. " +
                    $"Result is {result.Name ?? "NULL"}, " +
                    $"specification is {specification.Element?.Symbol ?? "NULL"}.");
            }
        }

        // Public properties
        public bool HasResult => result != null;
        public bool HasSpecification => specification != null;

        /// <summary>
        /// True only when the result's data holds a test result entry whose value is not NONE.
        /// </summary>
        public bool HasTestResult
        {
            get
            {
                if (result?.Data != null && 
                    result.Data.TryGetEntry(DataEntryId.TEST_RESULT, out DataEntry testResultData))
                {
                    return (TestResult)testResultData?.Value != TestResult.NONE;
                }

                return false;
            }
        }
        
        /// <summary>
        /// Falls back from the result name to the specification symbol and then to an empty string,
        /// so a specification-only row still has a name.
        /// </summary>
        public string Name => result?.Name ?? specification?.Element?.Symbol ?? string.Empty;
        public float Value => result?.Value ?? 0;
        /// <summary>
        /// Meant for sorting, not display: error divided by sigma for StdDev, the maximum for
        /// MinMax, otherwise 0.
        /// </summary>
        public float Error => getSortableError();
        public bool IsNonDetect => isNonDetect();
        public bool IsRemainder { get; protected set; }
        /// <summary>
        /// False when the coatings result replaces the value with text, since no error cell follows
        /// it.
        /// </summary>
        public bool ShowValueErrorSeperator => !CoatingsResultLocalization.HasSpecialCaseString(coatingsResult);
        public ValueRangeIndicationTypes ValueRangeIndicationType { get; set; }

        public bool IsStdDevError => result is Result.StdDev;
        public bool IsMinMaxError => result is Result.MinMax;
        
        public TestResult TestResult => getTestResult();

        /// <summary>
        /// Nonzero only for StdDev results; see getLOD.
        /// </summary>
        public float LOD => getLOD();

        // Public methods
        public string GetFullName(LocalizationFormatter formatter)
        {
            // Padding is stripped from the symbol before the lookup.
            string symbol = Name.Trim();

            try
            {
                string localizedName = ElementNameLocalization.GetLocalizedElementNameFromSymbol(symbol, formatter.Cultures);

                // A lookup that returns the symbol unchanged counts as no localized name, so the
                // method returns an empty string rather than repeating the symbol.
                if (!localizedName.Equals(symbol))
                {
                    return localizedName;
                }
            }
            catch (Exception ex)
            {
                // Lookup failures are logged and fall through to the empty result, so the report
                // is still built.
                logger.Error(ex, "Unable to get the full name.");
            }

            return string.Empty;
        }

        public string GetFormattedValue(LocalizationFormatter localizationFormatter, NumberFormatInfo numberFormatInfo)
        {
            // Specification-only rows have no value cell.
            if (result == null)
            {
                return string.Empty;
            }

            if (CoatingsResultLocalization.HasSpecialCaseString(coatingsResult))
            {
                string specialValueIndication = 
                    CoatingsResultLocalization.GetLocalizedCoatingsResult(coatingsResult, localizationFormatter.Cultures);

                // If no localized text exists for the special case, the number is shown after all.
                if (specialValueIndication != null)
                {
                    return specialValueIndication;
                }
                else
                {
                    return formatValueByUnit(result.Value, numberFormatInfo);
                }
            }
            
            return formatValueByUnit(result.Value, numberFormatInfo);
        }

        public string GetFormattedError(NumberFormatInfo numberFormatInfo)
        {
            // Special coatings results show text in place of the value, so their error cells stay
            // empty.
            if (CoatingsResultLocalization.HasSpecialCaseString(coatingsResult))
            {
                return string.Empty;
            }

            // StdDev shows its error, and MinMax shows its range as "(min | max)", for example
            // "(1.20 | 1.80)" with two decimal digits. Other result kinds show nothing.
            if (result is Result.StdDev stdError)
            {
                return formatValueByUnit(stdError.Error, numberFormatInfo);
            }
            else if (result is Result.MinMax minMaxError)
            {
                string min = formatValueByUnit(minMaxError.Minimum, numberFormatInfo);
                string max = formatValueByUnit(minMaxError.Maximum, numberFormatInfo);

                return $"({min} | {max})";
            }
            
            return string.Empty;
        }

        public string GetFormattedLOD(NumberFormatInfo numberFormatInfo)
        {
            if (CoatingsResultLocalization.HasSpecialCaseString(coatingsResult))
            {
                return string.Empty;
            }

            // For StdDev the LOD is derived from error and sigma; for MinMax the maximum is shown
            // in this cell.
            if (result is Result.StdDev)
            {
                return formatValueByUnit(LOD, numberFormatInfo);
            }
            else if (result is Result.MinMax minMax)
            {
                return formatValueByUnit(minMax.Maximum, numberFormatInfo) ?? "";
            }

            return string.Empty;
        }

        public string GetFormattedBelowLod(NumberFormatInfo numberFormatInfo)
        {
            if (CoatingsResultLocalization.HasSpecialCaseString(coatingsResult))
            {
                return string.Empty;
            }

            if (result is Result.StdDev stdDev)
            {
                // Same formula as getLOD, three times error over sigma: error 0.4 and sigma 2 give
                // "< 0.60" at two digits.
                float lod = stdDev.Error / stdDev.Sigma * 3;
                return "< " + formatValueByUnit(lod, numberFormatInfo);
            }
            else if (result is Result.MinMax minMax)
            {
                string min = formatValueByUnit(minMax.Minimum, numberFormatInfo);
                string max = formatValueByUnit(minMax.Maximum, numberFormatInfo);

                // MinMax prints its maximum as the below-LOD limit.
                return "< " + formatValueByUnit(minMax.Maximum, numberFormatInfo);
            }

            return string.Empty;
        }

        public string GetFormattedSpecifiedMinimum(NumberFormatInfo numberFormatInfo)
        {
            // Remainder rows show no specified limits.
            if (!IsRemainder)
            {
                // The limit is shown only when the specification and the row use the same unit;
                // otherwise the cell stays empty.
                if (specification?.SpecifiedMinimum != null && specification?.Unit == unit)
                {
                    float min = specification.SpecifiedMinimum ?? 1;
                    float? convertMinFactor = specification?.Unit.GetConvertToFactor(unit);

                    // A null factor leaves the limit unchanged.
                    min *= convertMinFactor ?? 1;

                    return formatValueByUnit(min, numberFormatInfo);
                }
            }

            return string.Empty;
        }

        public string GetFormattedSpecifiedMaximum(NumberFormatInfo numberFormatInfo)
        {
            // Mirrors GetFormattedSpecifiedMinimum for the upper limit: remainder rows and unit
            // mismatches give an empty cell.
            if (!IsRemainder)
            {
                if (specification?.SpecifiedMaximum != null && specification?.Unit == unit)
                {
                    float max = specification.SpecifiedMaximum ?? 1;
                    float? convertMaxFactor = specification?.Unit.GetConvertToFactor(unit);

                    max *= convertMaxFactor ?? 1;

                    return formatValueByUnit(max, numberFormatInfo);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Draw a box that indicates specified hit range.
        /// </summary>
        /// <param name="gfx">The graphics used to draw.</param>
        /// <param name="position">The position to place the box at.</param>
        /// <param name="pageText">The current font.</param>
        /// <param name="width">The width of the result hit column.</param>
        public void DrawHitIndicator(XGraphics gfx, XPoint position, XFont pageText, double width)
        {
            // Measure-only rows draw nothing; every branch below reads the specification.
            if (specification == null)
            {
                return;
            }

            // Font metrics are in design units per em, and this scale turns them into points at
            // the font's size.
            double pdfLayoutScale = pageText.Size / pageText.Metrics.UnitsPerEm;

            double cHeight = pageText.Metrics.CapHeight * pdfLayoutScale;
            double xHeight = pageText.Metrics.XHeight * pdfLayoutScale;
            // Example: size 10, 1000 units per em, cap height 700 and x-height 500 give cHeight 7,
            // xHeight 5 and a gap of 2 between them.
            double decenderHeight = cHeight - xHeight;

            double xIndicatorStart = position.X;
            // position.Y is used as the text baseline, so the indicator's top sits one cap height
            // above it.
            double yIndicatorStart = position.Y - cHeight;

            double xIndicatorInside = xIndicatorStart + xHeight + 1;
            double yIndicatorInside = yIndicatorStart + decenderHeight;

            // The bar is inset by one x-height plus one point on each side, which leaves room for
            // the end triangles. For example, width 60 and xHeight 5 give a bar 48 long that
            // starts 6 right of position.X.
            double lengthIndicatorInside = width - 2d * xHeight - 2d;
            double heightIndicatorInside = xHeight;

            // Deviations above and below the value. They stay null for results that are neither
            // MinMax nor StdDev, which makes out-of-range rows plain red.
            float? valueRangeAbove = null;
            float? valueRangeBelow = null;

            bool insideIndicatorVisible = false;

            XPen indicatorPen = new XPen(XColor.FromKnownColor(XKnownColor.Black), 0.5);

            XBrush red = new XSolidBrush(XColor.FromArgb(4292049003));
            XBrush yellow = new XSolidBrush(XColor.FromArgb(4293907312));
            XBrush green = new XSolidBrush(XColor.FromArgb(4285120378));

            XBrush containWhite = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Transparent));

            // Triangle at the column's left edge with its tip pointing left, drawn when the value
            // lies below the minimum.
            XPoint[] outsideIndicatorOnRight = new XPoint[3]
            {
                new XPoint(xIndicatorStart, yIndicatorInside + xHeight / 2),
                new XPoint(xIndicatorStart + xHeight, yIndicatorInside),
                new XPoint(xIndicatorStart + xHeight, yIndicatorInside + xHeight),
            };

            // Mirror triangle at the column's right edge with its tip pointing right, drawn when
            // the value exceeds the maximum.
            XPoint[] outsideIndicatorOnLeft = new XPoint[3]
            {
                new XPoint(xIndicatorStart + width, yIndicatorInside + xHeight / 2),
                new XPoint(xIndicatorStart + width - xHeight, yIndicatorInside),
                new XPoint(xIndicatorStart + width - xHeight, yIndicatorInside + xHeight),
            };

            // Marker whose tip points down at the bar's left end. It is shifted along the bar by
            // the value's position within the range.
            XPoint[] insideIndicator = new XPoint[3]
            {
                new XPoint(xIndicatorInside, yIndicatorStart + xHeight),
                new XPoint(xIndicatorInside - xHeight / 2, yIndicatorStart),
                new XPoint(xIndicatorInside + xHeight / 2, yIndicatorStart),
            };

            // MinMax deviations are the distances from the value to the maximum and to the
            // minimum, which can differ; StdDev uses its error in both directions.
            if (result is Result.MinMax)
            {
                valueRangeAbove = ((Result.MinMax)result).Maximum - ((Result.MinMax)result).Value;
                valueRangeBelow = ((Result.MinMax)result).Value - ((Result.MinMax)result).Minimum;
            }
            else if (result is Result.StdDev)
            {
                valueRangeAbove = ((Result.StdDev)result).Error;
                valueRangeBelow = ((Result.StdDev)result).Error;
            }

            // Assigned on every path, partly through the local function
            // checkDevationsInsideEvaluate, which writes this captured variable.
            XBrush indicated;

            // A specification without a result gets an unfilled bar.
            if (result == null)
            {
                indicated = containWhite;
            }
            else if (specification.SpecifiedMinimum != null &&
                Value < getUnitConvertedValue(specification.SpecifiedMinimum.Value))
            {
                // If measurement is LOD, check Deviation inside specification.
                if (IsNonDetect == false)
                {
                    // Below the minimum: draw the left triangle, then color by whether the value
                    // plus its upper deviation reaches the minimum.
                    gfx.DrawPolygon(XBrushes.Black, outsideIndicatorOnRight, XFillMode.Winding);

                    if (valueRangeAbove != null)
                    {
                        bool checkValueWithErrorInside()
                        {
                            // Example: minimum 10, value 9 and deviation above 1.5 give 10.5,
                            // which lies inside with the error, so the bar is yellow in
                            // three-color mode and green otherwise.
                            float? valueWithErrorAbove = Value + valueRangeAbove;
                            return valueWithErrorAbove >= getUnitConvertedValue(specification.SpecifiedMinimum.Value);
                        }

                        checkDevationsInsideEvaluate(checkValueWithErrorInside);
                    }
                    else
                    {
                        // Without deviation data the value alone decides, and the bar is red.
                        indicated = red;
                    }
                }
                else
                {
                    // A non-detect below the minimum is red unless isDeviationInsideSpecification
                    // holds.
                    indicated = red;

                    if (isDeviationInsideSpecification())
                    {
                        if (ValueRangeIndicationType == ValueRangeIndicationTypes.THREE_COLOR_INDICATOR)
                        {
                            indicated = yellow;
                        }
                        else
                        {
                            indicated = green;
                        }
                    } 
                }
            }
            else if (specification.SpecifiedMaximum != null &&
                Value > getUnitConvertedValue(specification.SpecifiedMaximum.Value))
            {
                // Above the maximum: draw the right triangle, then compare the value minus its
                // lower deviation with the maximum.
                gfx.DrawPolygon(XBrushes.Black, outsideIndicatorOnLeft, XFillMode.Winding);

                if (valueRangeBelow != null)
                {
                    bool checkValueWithErrorInside()
                    {
                        float? valueWithErrorBelow = Value - valueRangeBelow;
                        return valueWithErrorBelow <= getUnitConvertedValue(specification.SpecifiedMaximum.Value);
                    }

                    checkDevationsInsideEvaluate(checkValueWithErrorInside);
                }
                else
                {
                    indicated = red;
                }
            }
            else if (IsNonDetect)
            {
                // A non-detect within the limits is red by default and is upgraded when the
                // deviation test passes.
                indicated = red;
                if (isDeviationInsideSpecification())
                {
                    // Green in two-color mode, or when the LOD is below any maximum and there is
                    // no positive minimum; otherwise yellow. A null minimum makes the lifted "> 0"
                    // comparison false, so a missing minimum passes.
                    if ((ValueRangeIndicationType == ValueRangeIndicationTypes.TWO_COLOR_INDICATOR) ||
                        ((specification.SpecifiedMaximum == null || LOD < getUnitConvertedValue(specification.SpecifiedMaximum.Value)) && !(specification.SpecifiedMinimum > 0)))
                    {
                        indicated = green;
                    }
                    else
                    {
                        indicated = yellow;
                    }
                }
            }
            else
            {
                // A value within the limits is always green; the marker appears only when both
                // limits exist and differ.
                indicated = green;

                if (result != null && specification != null && specification.SpecifiedMaximum != null)
                {
                    if  (specification.SpecifiedMinimum != null)
                    {
                        float fullRange = getUnitConvertedValue(specification.SpecifiedMaximum.Value) -
                                          getUnitConvertedValue(specification.SpecifiedMinimum.Value);
                        float fromSpecifiedMin = result.Value - getUnitConvertedValue(specification.SpecifiedMinimum.Value);

                        if (fullRange != 0)
                        {
                            // Example: minimum 10, maximum 20, value 15 and a bar length of 48
                            // shift the marker 24 to the right, to the middle of the bar.
                            XVector insideIndicatorOffset = new XVector(lengthIndicatorInside * fromSpecifiedMin / fullRange, 0);

                            insideIndicator = insideIndicator.Select(point => point + insideIndicatorOffset).ToArray();
                            insideIndicatorVisible = true;
                        }
                    } 
                }
            }

            // Shared by both out-of-range branches; the delegate compares the value plus or minus
            // its deviation with the limit that was crossed.
            void checkDevationsInsideEvaluate(Func<bool> checkIfInsideWithError)
            {
                if (checkIfInsideWithError())
                {
                    if (ValueRangeIndicationType == ValueRangeIndicationTypes.THREE_COLOR_INDICATOR)
                    {
                        indicated = yellow;
                    }
                    else
                    {
                        indicated = green;
                    }
                }
                else
                {
                    indicated = red;
                }
            }

            float getUnitConvertedValue(float value)
            {
                // Specification limits are multiplied into the row's unit before any comparison
                // with Value.
                float convertFactor = specification == null ? 1 : specification.Unit.GetConvertToFactor(unit);
                return value * convertFactor;
            }

            gfx.DrawRectangle(indicatorPen, 
                indicated, xIndicatorInside, yIndicatorInside, lengthIndicatorInside, heightIndicatorInside);

            if (insideIndicatorVisible)
            {
                // The marker is drawn after the bar, so the bar's fill does not cover it.
                gfx.DrawPolygon(XBrushes.Black, insideIndicator, XFillMode.Winding);
            }
        }

        // Protected methods
        protected float getSortableError()
        {
            if (result is Result.StdDev stdError)
            {
                // Example: error 0.4 and sigma 2 give 0.2.
                return stdError.Error / stdError.Sigma;
            }
            else if (result is Result.MinMax minMaxError)
            {
                return minMaxError.Maximum;
            }

            return 0;
        }

        protected string formatValueByUnit(float value, NumberFormatInfo numberFormatInfo)
        {
            // Decimal digits come from the unit: 2 digits give format "F2", so 3.14159 becomes
            // "3.14" with the separator from numberFormatInfo.
            return value.ToString(string.Format("F{0}", unit.GetDecimalDigits()), numberFormatInfo);
        }

        protected bool isNonDetect()
        {
            // Special coatings results never count as non-detects.
            if (CoatingsResultLocalization.HasSpecialCaseString(coatingsResult))
            {
                return false;
            }

            if (result is Result.StdDev stdError)
            {
                // A StdDev value at or below its LOD counts as not detected, for example value 0.5
                // with an LOD of 0.6.
                return stdError.Value <= LOD;
            }
            else if (result is Result.MinMax minMaxError)
            {
                // MinMax results carry the flag as a data entry; without it they count as
                // detected.
                if (result.Data.TryGetEntry(DataEntryId.KATANA_NON_DETECT, out DataEntry lod))
                {
                    return Convert.ToBoolean(lod.Value);
                }
            }

            return false;
        }

        /// <summary>
        /// For StdDev, compares both limits with the LOD. For MinMax, it needs an LOD entry and
        /// compares the result maximum with the specified maximum. A missing minimum counts as 0,
        /// a missing maximum as no limit.
        /// </summary>
        protected bool isDeviationInsideSpecification()
        {
            // The limits are brought into the row's unit, as in DrawHitIndicator.
            float convertFactor = specification.Unit.GetConvertToFactor(unit);
            // Example: maximum 1.0, no minimum and LOD 0.6. The check 1.0 <= 0.6 fails, but 0 <
            // 0.6 holds, so the result is true.
            if (result is Result.StdDev)
            {
                return (specification.SpecifiedMaximum * convertFactor <= LOD) || ((specification.SpecifiedMinimum ?? 0) * convertFactor < LOD);
            }
            else if (result is Result.MinMax deviationError)
            {
                // Only the entry's presence is checked; its value is not read here.
                if (result.Data.TryGetEntry(DataEntryId.KATANA_NON_DETECT, out DataEntry lod))
                {
                    float test = deviationError.Maximum;

                    // A null maximum makes this lifted comparison false.
                    return (test > specification.SpecifiedMaximum * convertFactor);
                }
            }

            return false;
        }

        protected float getLOD()
        {
            if (result is Result.StdDev stdError)
            {
                // Three times error over sigma; MinMax and other result kinds report 0.
                return stdError.Error / stdError.Sigma * 3;
            }

            return 0;
        }

        protected TestResult getTestResult()
        {
            // Like HasTestResult, but returns the stored value; missing data or a missing entry
            // gives NONE.
            if (result?.Data == null)
            {
                return TestResult.NONE;
            }

            if (result.Data.TryGetEntry(DataEntryId.TEST_RESULT, out DataEntry testResultData))
            {
                return (TestResult)testResultData.Value;
            }

            return TestResult.NONE;
        }
    }
}
