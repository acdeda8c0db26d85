/*
 * Implements IMainModel with constant status values, empty reading selections and four fixed
 * user-data ids, while every command method returns at once without effect or events. Publicly
 * writable properties such as CurrentReadingsFilter, IsExpertMode, IsHelpActive and
 * IsUsingRemoteService keep what is written to them. Most other getters compute a constant or a
 * fresh empty collection on each read.
 */
using System;
using System.Collections.ObjectModel;

using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Model;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Properties;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Materials;
using Lanrilio.Localization;
using Lanrilio.Licensing;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Design
{
    public class MainModelDesign : IMainModel
    {

        #region Constructors

        public MainModelDesign()
        {
            // Fully qualified because inside this class the name Readings resolves to the
            // collection property, not to the filter type that has the All member.
            CurrentReadingsFilter = Generalized.Condition.Readings.All;

            Readings = new ObservableCollection<Reading>();

            // Created once here and kept by UserDataIds, so its contents persist between reads.
            UserDataIds = new NotifyingList<string> { "A. Muster", "B. Beispiel", "C. Sample", "D. Demo" };
        }

        #endregion Constructors

        #region Events

        public event EventHandler ExpertModeChanged;

        public event EventHandler ShuttingDown;

        public event ReadingsReceivingStatusChangedHandler ReadingsReceivingStatusChanged;

        public event ValidationResultHandler FirstTimeSetupResultReceived;

        public event ApplicationStatusChangedHandler ApplicationStatusChanged;

        public event BooleanChangedHandler IsUpChanged;

        #endregion Events

        #region Properties

        public ApplicationStatus ApplicationStatus => ApplicationStatus.NONE;

        public bool IsUp => false;

        /// <summary>
        /// Asks LocalizationHelper for the Local resources on every read rather than storing them.
        /// </summary>
        public LocalizedResources LocalizedResources => LocalizationHelper.GetLocalizedResources<Local>();

        public ServiceCommunicator ServiceCommunicator => null;

        /// <summary>
        /// Never assigned in this class, so it reads null, and AreFactoryMaterialLibrariesInitiated
        /// stays false.
        /// </summary>
        public NotifyingList<MaterialLibrary> FactoryMaterialLibraries { get; protected set; }

        /// <summary>
        /// A new empty collection on every read, so selections added to it are lost.
        /// </summary>
        public ObservableCollection<Reading> SelectedReadings => new ObservableCollection<Reading>();

        public bool IsFirstTimeSetupComplete => true;

        public bool AreReadingsSelected => false;

        public bool MoreThanOneReadingSelected => false;

        public int NumberOfSelectedReadings => 0;

        public Reading[] SelectedReadingsAsArray => new Reading[0];

        public Reading[] SelectedReadingsNonErroneousAsArray => new Reading[0];

        public Reading[] ReadingsForPortingAsArray => new Reading[0];

        /// <summary>
        /// Qualified for the same reason as in the constructor.
        /// </summary>
        public Readings StandardReadingsFilter => Generalized.Condition.Readings.All;

        #endregion Properties


        #region Properties

        public Readings CurrentReadingsFilter { get; set; }

        public ObservableCollection<Reading> Readings { get; protected set; }

        #endregion Properties

        #region Properties

        public bool AreFactoryMaterialLibrariesInitiated { get; protected set; }

        /// <summary>
        /// Returns the current time on each read, so the value moves forward instead of marking one
        /// moment.
        /// </summary>
        public DateTime StartupTimeStamp => DateTime.Now;

        public NotifyingList<string> UserDataIds { get; protected set; }

        #endregion Properties


        #region Properties

        /// <summary>
        /// Holds its value, but ToggleExpertMode does not change it and ExpertModeChanged is never
        /// raised.
        /// </summary>
        public bool IsExpertMode { get; set; }

        public bool IsHelpActive { get; set; }

        public void GetReadingsProgressivley(Readings readings)
        {
        }

        public void UpdateReading(Reading reading)
        {
        }

        public void UpdateDevice(Device device)
        {
        }

        /// <summary>
        /// Reports every license update as not applied.
        /// </summary>
        public bool UpdateLicense(License license)
        {
            return false;
        }

        /// <summary>
        /// Returns false without calling action.
        /// </summary>
        public bool OpenImageFile(Action<string> action, bool allowMultiSelect = false)
        {
            return false;
        }

        #endregion Properties


        #region Methods

        public void ShutdownApplication()
        {
        }

        public void ToggleExpertMode()
        {
        }

        public void SubmitFirstTimeSetupData(Common.FirstTimeSetupData setup)
        {
        }

        public void SetFiltersModel(IFiltersModel filtersModel)
        {
        }

        public void WaitForReconnect() { }

        public bool IsUsingRemoteService { get; set; }

        #endregion Methods
    }
}
