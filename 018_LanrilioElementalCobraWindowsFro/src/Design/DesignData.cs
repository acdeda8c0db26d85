/*
 * Registers the fixed-result implementations of eight frontend model and service interfaces
 * through App, one registration per interface.
 */
using Lanrilio.Elemental.Cobra.Automation;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Exporting;
using Lanrilio.Elemental.Reporting;
using GalaSoft.MvvmLight.Ioc;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Design
{
    public static class DesignData
    {
        #region Methods

        public static void Initialize()
        {
            // Runs ahead of every registration below.
            App.EnsureServiceProviderSet();

            App.EnsureServiceRegistered<IMainModel, MainModelDesign>();
            App.EnsureServiceRegistered<IServiceController, ServiceControllerDesign>();
            App.EnsureServiceRegistered<IUserSettings, UserSettingsDesign>();
            // IServiceCommunicator is the type DevicesModelDesign's constructor takes, and it is
            // registered here alongside IDevicesModel.
            App.EnsureServiceRegistered<IServiceCommunicator, ServiceCommunicatorDesign>();
            App.EnsureServiceRegistered<IAutomationModel, AutomationModelDesign>();
            App.EnsureServiceRegistered<ITemplatesModel, TemplatesModelDesign>();
            App.EnsureServiceRegistered<IDevicesModel, DevicesModelDesign>();
            App.EnsureServiceRegistered<IFiltersModel, FiltersModelDesign>();
        }

        #endregion Methods
    }
}
