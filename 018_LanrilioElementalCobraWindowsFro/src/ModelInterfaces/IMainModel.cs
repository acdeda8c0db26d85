/*
 * Describes the central frontend model: application status, the IsUp flag, loaded and selected
 * readings, user data ids, factory material libraries, the license, expert and help modes, and
 * first-time setup. First-time setup is split into two steps: SubmitFirstTimeSetupData returns
 * nothing, and FirstTimeSetupResultReceived is the event declared for its outcome.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Model;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Condition;
using Lanrilio.Elemental.Materials;
using Lanrilio.Licensing;
using System;
using System.Collections.ObjectModel;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces
{
    public interface IMainModel
    {
        event EventHandler ExpertModeChanged;
        event EventHandler ShuttingDown;
        event ApplicationStatusChangedHandler ApplicationStatusChanged;
        event BooleanChangedHandler IsUpChanged;
        event ReadingsReceivingStatusChangedHandler ReadingsReceivingStatusChanged;
        event ValidationResultHandler FirstTimeSetupResultReceived;
        
        ApplicationStatus ApplicationStatus { get; }
        bool IsUp { get; }
        ObservableCollection<Reading> Readings { get; }
        ObservableCollection<Reading> SelectedReadings { get; }
        bool IsFirstTimeSetupComplete { get; }
        bool AreReadingsSelected { get; }
        bool MoreThanOneReadingSelected { get; }
        int NumberOfSelectedReadings { get; }
        Reading[] SelectedReadingsAsArray { get; }
        Reading[] SelectedReadingsNonErroneousAsArray { get; }
        Reading[] ReadingsForPortingAsArray { get; }
        NotifyingList<string> UserDataIds { get; }
        NotifyingList<MaterialLibrary> FactoryMaterialLibraries { get; }
        bool AreFactoryMaterialLibrariesInitiated { get; }
        bool IsHelpActive { get; set; }
        bool IsExpertMode { get; set; }
        void ShutdownApplication();
        /// <summary>
        /// Takes the same Readings argument type as IServiceCommunicator.RequestReadingsProgressive
        /// and returns void, so no result comes back as a return value.
        /// </summary>
        void GetReadingsProgressivley(Readings readings);
        void UpdateReading(Reading reading);
        void UpdateDevice(Device device);
        /// <summary>
        /// The only method in this interface that returns a value, giving the caller a bool for the
        /// license update directly.
        /// </summary>
        bool UpdateLicense(License license);
        DateTime StartupTimeStamp { get;}
        /// <summary>
        /// A second way to change expert mode besides the IsExpertMode setter; ExpertModeChanged is
        /// the event declared for that mode.
        /// </summary>
        void ToggleExpertMode();
        void SubmitFirstTimeSetupData(FirstTimeSetupData firstTimeSetupData);
        void SetFiltersModel(IFiltersModel filtersModel);
        void WaitForReconnect();
        bool IsUsingRemoteService {  get; set; }
    }
}
