using Lanrilio.Elemental.Cobra.Common.Extentions;
using Lanrilio.Elemental.Cobra.Common.Localization;
using Lanrilio.Elemental.Extentions;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using static Lanrilio.Elemental.Generalized.Reading;
using Lanrilio.Localization;
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;


namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class ResultViewModel : LocalViewModelBase
    {
        /// <summary>
        /// Name comparer to compare element symbols independet of what entry from <see cref="IElementRangeSpecification"/> or <see cref="Result"/> is used
        /// </summary>
        public class NameComparer : IEqualityComparer<ResultViewModel>
        {
            /// <inheritdoc />
            public bool Equals(ResultViewModel x, ResultViewModel y)
            {
                if (x is null)
                    return false;

                // The comparison goes by element symbol only, so a view model built from a result
                // and one built from a specification for the same element compare equal. A null
                // first argument never equals anything, even another null.
                return x.Name?.Equals(y?.Name) == true;
            }

            /// <inheritdoc />
            public int GetHashCode(ResultViewModel obj) => obj.Name.GetHashCode();
        }

        protected Result result;
        protected Unit unit;
        protected IElementRangeSpecification elementRangeSpecification;
        protected bool isRemainder;

        /// <summary>
        /// This builds a placeholder cell. IsSpace makes every formatted property empty and
        /// IsNonDetect false. It is not registered for language changes, since it has nothing to
        /// re-render.
        /// </summary>
        public ResultViewModel()
        {
            result = null;
            IsSpace = true;
        } // ctor ResultViewModel

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultViewModel"/> class with a reading result.
        /// </summary>
        /// <param name="result">The reading result.</param>
        /// <param name="elementRangeSpecification">An optional, already converted to the result's unit, element range specification.</param>
        /// <param name="isRemainder">Indicates whether the result should be displayed as remainder.</param>
        public ResultViewModel(Result result, IElementRangeSpecification elementRangeSpecification, bool isRemainder = false)
        {
            this.result = result;
            this.elementRangeSpecification = elementRangeSpecification;
            // The unit is taken from the result, so values and the converted specification range
            // share one decimal format.
            unit = result.Unit;
            this.isRemainder = isRemainder;
            IsSpace = false;

            // This registers for language changes so that culture-dependent texts are re-read. The
            // handler stays registered for the lifetime of the resources holder.
            LocalizedResources.AddLanguageChangedHandler(this.localizedResources_LanguageChanged);

        } // ctor_Result

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultViewModel"/> class with a specification.
        /// </summary>
        /// <param name="elementRangeSpecification">An optional, already converted to the result's unit, element range specification.</param>
        /// <param name="unit">The unit.</param>
        /// <param name="isRemainder">Indicates whether the result should be displayed as remainder.</param>
        public ResultViewModel(IElementRangeSpecification elementRangeSpecification, Unit unit, bool isRemainder = false)
        {
            // A specification-only entry has no measurement. Value is null, and the errors and
            // formatted texts stay empty while the range is still shown.
            result = null;
            this.elementRangeSpecification = elementRangeSpecification;
            this.unit = unit;
            this.isRemainder = isRemainder;
            IsSpace = false;

            LocalizedResources.AddLanguageChangedHandler(this.localizedResources_LanguageChanged);

        } // ctor_ElementRangeSpecification

        /// <summary>
        /// Gets a value indicating whether this <see cref="ResultViewModel"/> is non detect.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is non detect; otherwise, <c>false</c>.
        /// </value>
        public bool IsNonDetect => !IsSpace && isNonDetect();

        /// <summary>
        /// Gets a value indicating whether this <see cref="ResultViewModel"/> is a space.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is space; otherwise, <c>false</c>.
        /// </value>
        public bool IsSpace { get; protected set; }

        /// <summary>
        /// Gets whether this <see cref="ResultViewModel"/> has a hit indicator, i.e. an element range specification or a remainder.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has a hit indicator; otherwise, <c>false</c>.
        /// </value>
        public bool HasHitIndicator => elementRangeSpecification != null || isRemainder;

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name => result?.Name ?? elementRangeSpecification?.Element.Symbol ?? string.Empty;

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public float? Value => result?.Value;

        /// <summary>
        /// Gets the absolute error above.
        /// </summary>
        /// <value>
        /// The error above.
        /// </value>
        public float ErrorAbove => IsSpace || result == null ? 0 : getErrorAbove();

        /// <summary>
        /// Gets the absolute error below.
        /// </summary>
        /// <value>
        /// The error below.
        /// </value>
        public float ErrorBelow => IsSpace || result == null ? 0 : getErrorBelow();

        /// <summary>
        /// Gets the sortable error.
        /// </summary>
        /// <value>
        /// The sortable error.
        /// </value>
        public float SortableError => getSortableError();

        /// <summary>
        /// Gets the number format to be used in the frontend.
        /// </summary>
        /// <value>
        /// The number format.
        /// </value>
        public string NumberFormat => $"F{unit.GetDecimalDigits()}";

        /// <summary>
        /// Gets the formatted value.
        /// </summary>
        /// <value>
        /// The formatted value.
        /// </value>
        public string FormattedValue => !IsSpace && result != null ? formatValue() : string.Empty;

        /// <summary>
        /// Gets the formatted error.
        /// </summary>
        /// <value>
        /// The value of the formatted error.
        /// </value>
        public string FormattedError => !IsSpace && result != null ? formatError() : string.Empty;

        /// <summary>
        /// Gets the value error seperator.
        /// </summary>
        /// <value>
        /// The value error seperator.
        /// </value>
        public string ValueErrorSeperator => !IsSpace && result != null ? getValueErrorSeperator() : string.Empty;

        /// <summary>
        /// Gets the formatted LOD.
        /// </summary>
        /// <value>
        /// The LOD.
        /// </value>
        public string Lod => !IsSpace && result != null ? getLod() : string.Empty;

        /// <summary>
        /// Gets the LOD as unformatted <see cref="float"/>.
        /// </summary>
        /// <value>
        /// The numeric LOD or <c>0</c> for non standard deviation types.
        /// </value>
        public float? NumericLOD
        {
            get
            {
                switch (result)
                {
                    case Result.StdDev stdDev:
                        // The detection limit is three one-sigma errors. Error 0.2 at Sigma 2
                        // gives 0.1 * 3 = 0.3. This must stay in step with getLod, which formats
                        // the same figure.
                        return stdDev.Error / stdDev.Sigma * 3f;

                    case Result.MinMax minMax:
                        // For min/max results the maximum serves as the detection limit, the same
                        // as getLod and getSortableError use.
                        return minMax.Maximum;

                    default:
                        return 0;
                } // switch 
            } // ! get 
        } // ! NumericLOD

        /// <summary>
        /// Gets the test result.
        /// </summary>
        /// <value>
        /// The test <see cref="TestResult"/> or <see cref="TestResult.NONE"/> if none is available.
        /// </value>
        public TestResult TestResult => !IsSpace && result != null ? getTestResult() : TestResult.NONE;

        /// <summary>
        /// Gets the specified minimum from the element range specification.
        /// </summary>
        /// <value>
        /// The minimum.
        /// </value>
        public float ElementRangeSpecificationMinimum => (elementRangeSpecification?.SpecifiedMinimum ?? 0f) * (elementRangeSpecification?.Unit.GetConvertToFactor(unit) ?? 1f);

        /// <summary>
        /// Gets the specified maximum from the element <see cref="IElementRangeSpecification"/>.
        /// </summary>
        /// <value>
        /// The maximum.
        /// </value>
        public float ElementRangeSpecificationMaximum => ((elementRangeSpecification?.SpecifiedMaximum ?? 0f) * elementRangeSpecification?.Unit.GetConvertToFactor(unit)) ?? 1f;

        /// <summary>
        /// Gets the number format to be used in the frontend.
        /// </summary>
        /// <value>
        /// The number format.
        /// </value>
        public string ElementRangeSpecificationNumberFormat => $"F{unit.GetDecimalDigits()}";

        /// <summary>
        /// Gets or sets a value indicating whether this result is remainder (set as property for easier binding).
        /// </summary>
        /// <value>
        /// <c>true</c> if this result is remainder; otherwise, <c>false</c>.
        /// </value>
        public bool IsRemainder
        {
            get => isRemainder;
            set
            {
                Set(() => IsRemainder, ref isRemainder, value);
                // Toggling the remainder flag changes HasHitIndicator, so the bindings for the
                // dependent range and limit properties are raised together.
                updateElementRangeSpecificationIndicator();
            }
        }

        /// <summary>
        /// Gets the orderable Z.
        /// </summary>
        /// <param name="invalidReturnValue">The invalid return value.</param>
        /// <returns>The orderable number (e.g. 80 for Hg)</returns>
        public int GetOrderableZ(int invalidReturnValue = default) => result?.GetOrderableZ(invalidReturnValue) ?? invalidReturnValue;

        /// <summary>
        /// Formats the value.
        /// </summary>
        /// <returns></returns>
        protected string formatValue()
        {
            // A coating status with a localized text replaces the number entirely. If the lookup
            // does not return a string, the numeric value is shown instead.
            if (
                result.Data.TryGetEntry(Cobra.Common.DataEntries.TypeOfCoatings, out var value)
                && CoatingsResultLocalization.GetLocalizedCoatingsResult((Result.CoatingsResult)value.Value, LocalizationHelper.CurrentCultureInfo) is string localizedCoatingsResult
                )
                return localizedCoatingsResult;
            return formatValueByUnit(result.Value);
        } // ! formatValue

        /// <summary>
        /// Formats the error.
        /// </summary>
        /// <returns></returns>
        protected string formatError()
        {
            switch (result)
            {
                // This must come before the plain StdDev case, because the first matching case
                // wins. Special coating statuses show no error next to their text.
                case Result.StdDev stdDev when stdDev.Data.TryGetEntry(Cobra.Common.DataEntries.TypeOfCoatings, out var value) && CoatingsResultLocalization.HasSpecialCaseString((Result.CoatingsResult)value.Value):
                    return string.Empty;

                case Result.StdDev stdDev:
                    return formatValueByUnit(stdDev.Error);

                case Result.MinMax minMax:
                {
                    var minimum = formatValueByUnit(minMax.Minimum);
                    var maximum = formatValueByUnit(minMax.Maximum);
                    return string.Format(LocalizedResources.GetStringResource("minMaxError", minimum, maximum));
                } // case min max
            } // switch 

            return string.Empty;
        } // ! FormatError

        /// <summary>
        /// Gets the above error.
        /// </summary>
        /// <returns>
        /// The above error.
        /// </returns>
        protected float getErrorAbove()
        {
            switch (result)
            {
                case Result.StdDev stdDev:
                    return stdDev.Error;

                case Result.MinMax minMax:
                    // Min/max errors are asymmetric distances from the value. Value 5 with Minimum
                    // 4 and Maximum 7 gives 2 above and 1 below.
                    return minMax.Maximum - minMax.Value;

                default:
                    return 0;
            } // switch  
        } // ! getErrorAbove

        /// <summary>
        /// Gets the below error.
        /// </summary>
        /// <returns>The below error.</returns>
        protected float getErrorBelow()
        {
            switch (result)
            {
                case Result.StdDev stdDev:
                    return stdDev.Error;

                case Result.MinMax minMax:
                    return minMax.Value - minMax.Minimum;

                default:
                    return 0;
            } // switch 
        } // ! getErrorBelow 

        /// <summary>
        /// Gets the sortable error.
        /// </summary>
        /// <returns>The sortable error.</returns>
        protected float getSortableError()
        {
            switch (result)
            {
                case Result.StdDev stdDev:
                    // Reducing to a one-sigma error makes errors reported at different sigma
                    // levels comparable when sorted. Error 0.6 at Sigma 3 and Error 0.2 at Sigma 1
                    // both sort as 0.2.
                    return stdDev.Error / stdDev.Sigma;

                case Result.MinMax minMax:
                    return minMax.Maximum;

                default:
                    return 0;
            } // switch 
        } // ! getSortableError 

        /// <summary>
        /// Determines whether the result is non detect.
        /// </summary>
        /// <returns><c>true</c> if the result is non detect; otherwise, <c>false</c>.</returns>
        protected bool isNonDetect()
        {
            if (result is null)
                return false;

            // A coating status that has its own display text overrides the non-detect check, so
            // such a result is never shown as non detect whatever its numbers.
            if (result.Data.TryGetEntry(Cobra.Common.DataEntries.TypeOfCoatings, out var value) && CoatingsResultLocalization.HasSpecialCaseString((Result.CoatingsResult)value.Value))
                return false;

            switch (result)
            {
                case Result.StdDev stdDev:
                    // A standard-deviation result counts as non detect when its value is at or
                    // below four times the one-sigma error. Error/Sigma scales the reported error
                    // back to one sigma, so Error 0.2 at Sigma 2 gives a threshold of 0.1 * 4 =
                    // 0.4, and a value of 0.35 is non detect.
                    return stdDev.Value <= stdDev.Error / stdDev.Sigma * 4f;

                case Result.MinMax minMax:
                {
                    // A min/max result has no sigma to derive a limit from, so it relies only on
                    // the NonDetect entry in its data. Without that entry it is treated as
                    // detected.
                    if (minMax.Data.TryGetEntry(Cobra.Common.DataEntries.NonDetect, out var dataEntry))
                        return Convert.ToBoolean(dataEntry.Value);
                    return false;
                } // case min max

                default:
                    return false;
            } // switch
        } // ! isNonDetect

        /// <summary>
        /// Gets the string representation of the value error seperator.
        /// </summary>
        /// <returns>User friendly seperator.</returns>
        protected string getValueErrorSeperator()
        {
            if (result is Result.StdDev)
            {
                if (result.Data.TryGetEntry(Cobra.Common.DataEntries.TypeOfCoatings, out var value))
                {
                    // These three coating statuses suppress the plus-minus sign, so no separator
                    // stands between a coating text and an empty error.
                    switch ((Result.CoatingsResult)value.Value)
                    {
                        case Result.CoatingsResult.INCOMPLETE:
                        case Result.CoatingsResult.BURIED:
                        case Result.CoatingsResult.SATURATED:
                            return string.Empty;
                    }
                }

                return LocalizedResources.GetStringResource("plusMinus");
            } // if

            // Only standard-deviation results are shown as value plus-minus error. Min/max results
            // carry their range inside the error text.
            return string.Empty;
        } // getValueErrorSeperator

        /// <summary>
        /// Gets the formatted LOD.
        /// </summary>
        /// <returns>The LOD.</returns>
        protected string getLod()
        {
            switch (result)
            {
                case Result.StdDev stdDev:
                    // Same three-sigma limit as NumericLOD, formatted in the unit's decimal
                    // places.
                    var lod = stdDev.Error / stdDev.Sigma * 3f;
                    return formatValueByUnit(lod);

                case Result.MinMax minMax:
                    return formatValueByUnit(minMax.Maximum);

                default:
                    // For result types that are neither StdDev nor MinMax, the localized
                    // not-detected text takes the place of a limit.
                    return LocalizedResources.GetStringResource("notDetected");
            } // switch
        } // ! getLod

        /// <summary>
        /// Gets the test result.
        /// </summary>
        /// <returns>The test result.</returns>
        protected TestResult getTestResult()
        {
            if (result.Data.TryGetEntry(Cobra.Common.DataEntries.Remarks, out var value))
            {
                // The Remarks entry is cast directly to TestResult, so it must hold a value of
                // that type.
                return (TestResult)value.Value;
            } // if

            return TestResult.NONE;
        } // ! getTestResult

        /// <summary>
        /// Formats the value by unit.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>Properly formated value by <see cref="Unit"/></returns>
        protected string formatValueByUnit(float value) => value.ToString($"F{unit.GetDecimalDigits()}", LocalizationHelper.CurrentCultureInfo);

        /// <summary>
        /// Updates the if an <see cref="IElementRangeSpecification"/> is available or this result is a remainder.
        /// </summary>
        protected void updateElementRangeSpecificationIndicator()
        {
            // The names must match the property names exactly, because bindings are matched by
            // string.
            RaisePropertyChanged("HasHitIndicator");
            RaisePropertyChanged("ElementRangeSpecificationMinimum");
            RaisePropertyChanged("ElementRangeSpecificationMaximum");
            RaisePropertyChanged("NumericLOD");
            RaisePropertyChanged("IsRemainder");
        } // ! updateElementRangeSpecificationIndicator

        /// <summary>
        /// Handles the language changed event of the localized resources and changes the formatted name and unit names.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="LanguageChangedEventArgs"/> instance containing the event data.</param>
        protected void localizedResources_LanguageChanged(object sender, LanguageChangedEventArgs e)
        {
            // This raises a change for the whole LocalizedResources binding source so that
            // localized texts in the view refresh after the language changes.
            RaisePropertyChanged("LocalizedResources");
        } // ! localizedResources_LanguageChanged

    } // ! class ResultViewModel
} // ! namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
