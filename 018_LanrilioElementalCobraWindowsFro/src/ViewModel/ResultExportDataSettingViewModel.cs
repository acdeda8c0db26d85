using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Exporting.CommonExportSettings;
using Lanrilio.Extentions;
using GalaSoft.MvvmLight.CommandWpf;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    /// <summary>
    /// Exposes a ResultDataSetting for editing: element selection and its order, column titles, and
    /// the test-result inclusion flags.
    /// </summary>
    public class ResultExportDataSettingViewModel : ExportDataSettingViewModel
    {
        #region Data

        /// <summary>
        /// The data setting used by this instance.
        /// </summary>
        protected ResultDataSetting dataSetting;

        /// <summary>
        /// The backing store of the <see cref="AllElements_Selected"/> property.
        /// </summary>
        protected Element allElements_Selected;

        /// <summary>
        /// The backing store of the <see cref="AddElementCommand"/> property.
        /// </summary>
        protected RelayCommand addElementCommand;

        /// <summary>
        /// The backing store of the <see cref="MoveSelectedDownCommand"/> property.
        /// </summary>
        protected RelayCommand moveSelectedDownCommand;

        /// <summary>
        /// The backing store of the <see cref="MoveSelectedUpCommand"/> property.
        /// </summary>
        protected RelayCommand moveSelectedUpCommand;

        /// <summary>
        /// The backing store of the <see cref="SelectedElements_SelectedIndex"/> property.
        /// </summary>
        protected int selectedElements_SelectedIndex;

        /// <summary>
        /// The backing store of the <see cref="RemoveSelectedCommand"/> property.
        /// </summary>
        protected RelayCommand removeSelectedCommand;

        /// <summary>
        /// The backing store for the <see cref="TestResultExportSettingMap"/> property.
        /// </summary>
        protected PropertyMap<TestResultExportSettings, bool> testResultExportSettingsMap;

        #endregion Data

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultExportDataSettingViewModel"/> class.
        /// </summary>
        /// <param name="dataSetting">The data setting.</param>
        public ResultExportDataSettingViewModel(ResultDataSetting dataSetting) : base(dataSetting)
        {
            this.dataSetting = dataSetting;
            // The collection starts as a copy of the setting's elements; from then on the setting
            // is rewritten from the collection on every change.
            SelectedElements = new ObservableCollection<Element>(dataSetting.Elements ?? new List<Element>());
            // This handler must be attached before any edits, or the setting would fall out of
            // step with the collection.
            SelectedElements.CollectionChanged += selectedElements_CollectionChanged;
            // A new Element is built from every symbol; addElement compares elements by Symbol, so
            // these instances need not be the same objects as the ones already selected.
            AllElements = new List<Element>(Element.ElementSymbols.Select(symbol => new Element(symbol)));
        }//Constructor

        #region Properties

        /// <summary>
        /// Indicates whether to present the samples entire result or not.
        /// </summary>
        public bool IsAllSelected
        {
            get => dataSetting.UseAllInReading;
            set => set(() => dataSetting.UseAllInReading = value, nameof(IsAllSelected));
        }

        /// <summary>
        /// Indicates whether to present the reading error or not.
        /// </summary>
        public bool IsIncludingError
        {
            get => dataSetting.IsIncludingError;
            set => set(() => dataSetting.IsIncludingError = value, nameof(IsIncludingError));
        }

        /// <summary>
        /// Indicates whether to present the reading test results or not.
        /// </summary>
        public bool IsIncludingTestResult
        {
            get => dataSetting.IsIncludingTestResult;
            set => set(() => dataSetting.IsIncludingTestResult = value, nameof(IsIncludingTestResult));
        }

        /// <summary>
        /// The elements that are to be used for exportation.
        /// </summary>
        public ObservableCollection<Element> SelectedElements { get; }

        /// <summary>
        /// The list of all elements.
        /// </summary>
        public List<Element> AllElements { get; }

        /// <summary>
        /// The element that is selected from <see cref="AllElements"/>.
        /// </summary>
        public Element AllElements_Selected
        {
            // With nothing chosen, this defaults lazily to the first element, so addElement has a
            // candidate before the user picks one.
            get => allElements_Selected ?? (allElements_Selected = AllElements?.FirstOrDefault());
            set
            {
                set(() => allElements_Selected = value, nameof(AllElements_Selected));
                updateCommands();
            }
        }//Property AllElements_Selected

        /// <summary>
        /// Gets the displayable dictionary version of the <see cref="ResultDataSetting.TestResultInclusion"/> property of the control.
        ///
        /// True = TEXT, False = ALWAYS.
        /// </summary>
        public PropertyMap<TestResultExportSettings, bool> TestResultExportSettingMap => testResultExportSettingsMap ?? (testResultExportSettingsMap = new PropertyMap<TestResultExportSettings, bool>(getTestResultInclusion, setTestResultInclusion));

        /// <summary>
        /// The string describing the data item (metric name) that is used for general measurements.
        ///
        /// This string will both be used to create the fields in e.g. Excel, and to replace the fields contents before export (Empty if does not use).
        /// </summary>
        public override string ExportPropertyName
        {
            get => base.ExportPropertyName;
            set
            {
                base.ExportPropertyName = value;
                // UsesAnyExportPropertyName is raised here, although the ExportPropertyName value
                // itself is not part of that aggregate.
                RaisePropertyChanged(nameof(UsesAnyExportPropertyName));
            }
        }//Property ExportPropertyName - Overide

        /// <summary>
        /// The string describing the data item (metric name) that is used for data representing measurements of the TestResult of a reading.
        ///
        /// This string will both be used to create the fields in e.g. Excel, and to replace the fields contents before export (Empty if not used).
        /// </summary>
        public string TestResultExportPropertyName
        {
            get => dataSetting.TestResultExportPropertyName;
            // Stored as an empty string when null, so UsesTestResultExportPropertyName stays true
            // after any assignment through this setter.
            set => set(() => dataSetting.TestResultExportPropertyName = value ?? string.Empty, nameof(TestResultExportPropertyName), nameof(UsesTestResultExportPropertyName), nameof(UsesAnyExportPropertyName));
        }//Property TestResultExportPropertyName

        /// <summary>
        /// Whether the <see cref="TestResultExportPropertyName"/> is used.
        /// </summary>
        public bool UsesTestResultExportPropertyName => TestResultExportPropertyName != null;

        //=================================================================================

        /// <summary>
        /// The string describing the data item (metric name) that is used for data representing the standard deviation of a measurement.
        ///
        /// This string will both be used to create the fields in e.g. Excel, and to replace the fields contents before export (Empty if does not use).
        /// </summary>
        public string StdDevExportPropertyName
        {
            get => dataSetting.StdDevExportPropertyName;
            set => set(() => dataSetting.StdDevExportPropertyName = value ?? string.Empty, nameof(StdDevExportPropertyName), nameof(UsesStdDevExportPropertyName), nameof(UsesAnyExportPropertyName));
        }//Property StdDevExportPropertyName

        /// <summary>
        /// Whether the <see cref="StdDevExportPropertyName"/> is used.
        /// </summary>
        public bool UsesStdDevExportPropertyName => StdDevExportPropertyName != null;

        //=================================================================================

        /// <summary>
        /// The string describing the data item (metric name) that is used for data representing the maximum measured  value.
        ///
        /// This string will both be used to create the fields in e.g. Excel, and to replace the fields contents before export (Empty if does not use).
        /// </summary>
        public string MaxExportPropertyName
        {
            get => dataSetting.MaxExportPropertyName;
            set => set(() => dataSetting.MaxExportPropertyName = value ?? string.Empty, nameof(MaxExportPropertyName), nameof(UsesMaxExportPropertyName), nameof(UsesAnyExportPropertyName));
        }//Property MaxExportPropertyName

        /// <summary>
        /// Whether the <see cref="MaxExportPropertyName"/> is used.
        /// </summary>
        public bool UsesMaxExportPropertyName => MaxExportPropertyName != null;

        //=================================================================================

        /// <summary>
        /// The string describing the data item (metric name) that is used for data representing the minimum measured value.
        ///
        /// This string will both be used to create the fields in e.g. Excel, and to replace the fields contents before export (Empty if does not use).
        /// </summary>
        public string MinExportPropertyName
        {
            get => dataSetting.MinExportPropertyName;
            set => set(() => dataSetting.MinExportPropertyName = value ?? string.Empty, nameof(MinExportPropertyName), nameof(UsesMinExportPropertyName), nameof(UsesAnyExportPropertyName));
        }//Property MinExportPropertyName

        /// <summary>
        /// Whether the <see cref="MinExportPropertyName"/> is used.
        /// </summary>
        public bool UsesMinExportPropertyName => MinExportPropertyName != null;

        //=================================================================================

        /// <summary>
        /// The string describing the data item (metric name) that is used for data representing the value of a reading.
        ///
        /// This string will both be used to create the fields in e.g. Excel, and to replace the fields contents before export (Empty if does not use).
        /// </summary>
        public string ValueExportPropertyName
        {
            get => dataSetting.ValueExportPropertyName;
            set => set(() => dataSetting.ValueExportPropertyName = value ?? string.Empty, nameof(ValueExportPropertyName), nameof(UsesValueExportPropertyName), nameof(UsesAnyExportPropertyName));
        }//Property ValueExportPropertyName

        /// <summary>
        /// Whether the <see cref="ValueExportPropertyName"/> is used.
        /// </summary>
        public bool UsesValueExportPropertyName => ValueExportPropertyName != null;

        //=================================================================================

        /// <summary>
        /// The string describing the data item (metric name) that is used for data representing the name of elements measured in a reading.
        ///
        /// This string will both be used to create the fields in e.g. Excel, and to replace the fields contents before export (Empty if does not use).
        /// </summary>
        public string NameExportPropertyName
        {
            get => dataSetting.NameExportPropertyName;
            set => set(() => dataSetting.NameExportPropertyName = value ?? string.Empty, nameof(NameExportPropertyName), nameof(UsesNameExportPropertyName), nameof(UsesAnyExportPropertyName));
        }//Property NameExportPropertyName

        /// <summary>
        /// Whether the <see cref="NameExportPropertyName"/> is used.
        /// </summary>
        public bool UsesNameExportPropertyName => NameExportPropertyName != null;

        //=================================================================================

        /// <summary>
        /// Whether any or all of the Automatical Spectrum naming settings are used.
        /// </summary>
        public bool UsesAnyExportPropertyName => UsesTestResultExportPropertyName | UsesStdDevExportPropertyName | UsesMaxExportPropertyName | UsesMinExportPropertyName | UsesValueExportPropertyName | UsesNameExportPropertyName;

        /// <summary>
        /// The title used for the maximum value.
        /// </summary>
        public string TitleMax
        {
            // TitleMax shares its backing field with MaxExportPropertyName, but its setter raises
            // only TitleMax, so MaxExportPropertyName and UsesMaxExportPropertyName bindings are
            // not notified. The same holds for TitleMin, TitleStdDev and TitleTestResult.
            get => dataSetting.MaxExportPropertyName;
            set => set(() => dataSetting.MaxExportPropertyName = value ?? string.Empty, nameof(TitleMax));
        } //Property TitleMax

        /// <summary>
        /// The title used for the minimum value.
        /// </summary>
        public string TitleMin
        {
            get => dataSetting.MinExportPropertyName;
            set => set(() => dataSetting.MinExportPropertyName = value ?? string.Empty, nameof(TitleMin));
        } //Property TitleMin

        /// <summary>
        /// The title used for the standard deviation.
        /// </summary>
        public string TitleStdDev
        {
            get => dataSetting.StdDevExportPropertyName;
            set => set(() => dataSetting.StdDevExportPropertyName = value ?? string.Empty, nameof(TitleStdDev));
        } //Property TitleStdDev

        /// <summary>
        /// The title used for the test result.
        /// </summary>
        public string TitleTestResult
        {
            get => dataSetting.TestResultExportPropertyName;
            set => set(() => dataSetting.TestResultExportPropertyName = value ?? string.Empty, nameof(TitleTestResult));
        }//Property TitleTestResult

        /// <summary>
        /// The string describing the Positive short name.
        /// </summary>
        public string NamePositive
        {
            get => dataSetting.NamePositive;
            set => set(() => dataSetting.NamePositive = value ?? string.Empty, nameof(NamePositive));
        }

        /// <summary>
        /// The string describing the Negative short name.
        /// </summary>
        public string NameNegative
        {
            get => dataSetting.NameNegative;
            set => set(() => dataSetting.NameNegative = value ?? string.Empty, nameof(NameNegative));
        }

        /// <summary>
        /// The string describing the Inconclusive short name.
        /// </summary>
        public string NameInconclusive
        {
            get => dataSetting.NameInconclusive;
            set => set(() => dataSetting.NameInconclusive = value ?? string.Empty, nameof(NameInconclusive));
        }

        /// <summary>
        /// The add element command.
        /// </summary>
        public RelayCommand AddElementCommand => addElementCommand ?? (addElementCommand = new RelayCommand(addElement));

        /// <summary>
        /// The move selected up command.
        /// </summary>
        public RelayCommand MoveSelectedUpCommand => moveSelectedUpCommand ?? (moveSelectedUpCommand = new RelayCommand(moveSelectedUp));

        /// <summary>
        /// The move selected down command.
        /// </summary>
        public RelayCommand MoveSelectedDownCommand => moveSelectedDownCommand ?? (moveSelectedDownCommand = new RelayCommand(moveSelectedDown));

        /// <summary>
        /// Gets the index of the <see cref="SelectedElements"/>.
        /// </summary>
        public int SelectedElements_SelectedIndex
        {
            get => selectedElements_SelectedIndex;
            set
            {
                set(() => selectedElements_SelectedIndex = value, nameof(SelectedElements_SelectedIndex));
                updateCommands();
            }
        }//Peoperty SelectedElements_SelectedIndex

        /// <summary>
        /// Gets the remove selected command.
        /// </summary>
        public RelayCommand RemoveSelectedCommand => removeSelectedCommand ?? (removeSelectedCommand = new RelayCommand(removeSelected));

        #endregion Properties

        #region Functions

        /// <summary>
        /// Removes the selected.
        /// </summary>
        protected void removeSelected()
        {
            int index = SelectedElements_SelectedIndex;

            // Out-of-range indexes are ignored, including -1 for no selection.
            if (index >= SelectedElements.Count || index < 0)
            {
                return;
            }

            // RemoveAt raises CollectionChanged, which rewrites dataSetting.Elements.
            SelectedElements.RemoveAt(SelectedElements_SelectedIndex);

            if (SelectedElements.None())
            {
                return;
            }

            // The selection is clamped to the new last item. Example: removing index 4 of 5 items
            // leaves 4 items, so the selection becomes 3.
            if (index >= SelectedElements.Count)
            {
                index = SelectedElements.Count - 1;
            }

            SelectedElements_SelectedIndex = index;

            RaisePropertyChanged(nameof(SelectedElements));
            updateCommands();
        }//Function removeSelected

        /// <summary>
        /// Handles the CollectionChanged event of the SelectedElements control.
        /// </summary>
        protected void selectedElements_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // The whole list is replaced on every change, so a move (a remove followed by an
            // insert) writes the setting twice.
            dataSetting.Elements = SelectedElements.ToList();
        }//Function selectedElements_CollectionChanged

        /// <summary>
        /// Adds the element.
        /// </summary>
        protected void addElement()
        {
            // Duplicates are prevented by comparing Symbol, not by reference.
            if (AllElements_Selected != null && SelectedElements.None(se => se.Symbol == AllElements_Selected.Symbol))
            {
                SelectedElements.Add(AllElements_Selected);
            }

            RaisePropertyChanged(nameof(SelectedElements));
        }//Function addElement

        /// <summary>
        /// Moves the selected up.
        /// </summary>
        protected void moveSelectedUp()
        {
            // Index 0 cannot move up, and the upper bound guards against a stale index after
            // removals.
            if (SelectedElements_SelectedIndex > 0 && SelectedElements_SelectedIndex < SelectedElements.Count)
            {
                int index = SelectedElements_SelectedIndex;
                var current = SelectedElements[index];
                // Post-decrement: the item is removed at its old index and reinserted one position
                // earlier. Example: index 3 becomes index 2.
                SelectedElements.RemoveAt(index--);
                SelectedElements.Insert(index, current);

                SelectedElements_SelectedIndex = index;

                RaisePropertyChanged(nameof(SelectedElements));
            }
        }//Function moveSelectedUp

        /// <summary>
        /// Moves the selected down.
        /// </summary>
        protected void moveSelectedDown()
        {
            // The last item cannot move down, so the bound is Count - 1.
            if (SelectedElements_SelectedIndex >= 0 && SelectedElements_SelectedIndex < SelectedElements.Count - 1)
            {
                int index = SelectedElements_SelectedIndex;
                var current = SelectedElements[index];
                // Post-increment: after the removal the list is one shorter, so inserting at index
                // + 1 places the item one position later.
                SelectedElements.RemoveAt(index++);
                SelectedElements.Insert(index, current);

                SelectedElements_SelectedIndex = index;

                RaisePropertyChanged(nameof(SelectedElements));
            }
        }//Function moveSelectedDown

        /// <summary>
        /// Sets the inclusion of pass/fail data to the <see cref="ResultDataSetting.TestResultInclusion"/> based on the given key and value.
        /// </summary>
        /// <param name="key">The key of the <see cref="TestResultExportPropertyName"/> to be included.</param>
        /// <param name="value">If <c>True</c> the given key will be included, else excluded.</param>
        protected void setTestResultInclusion(TestResultExportSettings key, bool value)
        {
            // TEXT and ALWAYS exclude each other: switching either one on clears
            // the other. Switching either one off changes nothing, so one of the pair always stays
            // set.
            if (value && key == TestResultExportSettings.TEXT)
            {
                dataSetting.TestResultInclusion = dataSetting.TestResultInclusion.IncludeFlag(TestResultExportSettings.TEXT);
                dataSetting.TestResultInclusion = dataSetting.TestResultInclusion.ExcludeFlag(TestResultExportSettings.ALWAYS);
                checkRaisePropertyChanged(nameof(TestResultExportSettingMap));
            }
            else if (value && key == TestResultExportSettings.ALWAYS)
            {
                dataSetting.TestResultInclusion = dataSetting.TestResultInclusion.IncludeFlag(TestResultExportSettings.ALWAYS);
                dataSetting.TestResultInclusion = dataSetting.TestResultInclusion.ExcludeFlag(TestResultExportSettings.TEXT);
                checkRaisePropertyChanged(nameof(TestResultExportSettingMap));
            }
            else if (key == TestResultExportSettings.NUMERIC)
            {
                dataSetting.TestResultInclusion = value ? dataSetting.TestResultInclusion.IncludeFlag(key) : dataSetting.TestResultInclusion.ExcludeFlag(key);
                checkRaisePropertyChanged(nameof(TestResultExportSettingMap));
            }
        }//Function setTestResultInclusion

        /// <summary>
        /// Gets whether the given key is included in the <see cref="ResultDataSetting.TestResultInclusion"/> or not.
        /// </summary>
        /// <param name="key">The key of the <see cref="TestResultExportPropertyName"/> to be checked..</param>
        /// <returns><c>True</c> if the given key is included in the <see cref="ResultDataSetting.TestResultInclusion"/>, <c>False</c> otherwise.</returns>
        protected bool getTestResultInclusion(TestResultExportSettings key)
        {
            // HasFlag on a combined or zero key is true when all of its bits are set, so a zero
            // key always reads true.
            return dataSetting.TestResultInclusion.HasFlag(key);
        }//Function getTestResultInclusion

        /// <summary>
        /// Updates the commands.
        /// </summary>
        protected void updateCommands()
        {
        }//Function updateCommands

        #endregion Functions
    }//Class ResultExportDataSettingViewModel
}//Namespace
