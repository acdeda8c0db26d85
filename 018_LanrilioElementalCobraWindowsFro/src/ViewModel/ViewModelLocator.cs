/*
 * Exposes the application's view models as bindable properties for XAML, and registers them with
 * the App service container before any of them is requested. The static constructor runs once,
 * before the first instance or static member is used, and does all of the setup. Each property
 * then asks App.GetServiceInstance for its type on every read, so whether a view gets the same
 * object twice depends on how App creates instances, not on this class.
 */
using System.ComponentModel;
using System.Windows;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Design;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModelInterfaces;
using GalaSoft.MvvmLight.Threading;
using MvvmDialogs;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    /// <summary>
    ///     This class contains static references to all the view models in the
    ///     application and provides an entry point for the bindings.
    /// </summary>
    public class ViewModelLocator
    {
        /// <summary>
        /// A ViewModelLocator created in XAML triggers this setup before its own construction, so
        /// its properties are read only after registration has run.
        /// </summary>
        static ViewModelLocator()
        {
            // Captures the dispatcher of the thread that first touches this class, which
            // DispatcherHelper then uses to marshal work to it. This therefore has to happen on
            // the UI thread.
            DispatcherHelper.Initialize();

            // DesignData.Initialize runs only inside a designer, and before any service is
            // registered.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                DesignData.Initialize();

            // The service provider has to exist before any of the EnsureServiceRegistered calls
            // below.
            App.EnsureServiceProviderSet();
            // Add all services in correct registration order
            App.EnsureServiceRegistered<IDialogService>(() => new DialogService());
            // These two interfaces are registered with factories that resolve a view model through
            // GetServiceInstance. Code that depends on IHandleInput or IImageViewer is then served
            // by whatever MasterViewModel or ReadingDetailsViewModel the container provides. The
            // lambdas run only when invoked, not at this line.
            App.EnsureServiceRegistered<IHandleInput>(() => App.GetServiceInstance<MasterViewModel>());
            App.EnsureServiceRegistered<IImageViewer>(() => App.GetServiceInstance<ReadingDetailsViewModel>());
            App.EnsureServiceRegistered<MasterViewModel>();
            App.EnsureServiceRegistered<StartupViewModel>();
            App.EnsureServiceRegistered<NoLicenseViewModel>();
            App.EnsureServiceRegistered<MainViewModel>();
            App.EnsureServiceRegistered<SettingsViewModel>();
            App.EnsureServiceRegistered<ChangeLanguageViewModel>();
            App.EnsureServiceRegistered<FiltersViewModel>();
            App.EnsureServiceRegistered<ReportingViewModel>();
            App.EnsureServiceRegistered<ExportingViewModel>();
            App.EnsureServiceRegistered<ReadingDetailsViewModel>();
            App.EnsureServiceRegistered<DevicesViewModel>();
            App.EnsureServiceRegistered<AutomationViewModel>();
            App.EnsureServiceRegistered<LicenseViewModel>();
            App.EnsureServiceRegistered<ContextHelpViewModel>();
            App.EnsureServiceRegistered<FirstTimeSetupViewModel>();
        }

        /// <summary>
        /// None of these getters keeps a field. To expose another view model, add a property like
        /// these alongside its registration in the static constructor.
        /// </summary>
        public MasterViewModel Master
        {
            get { return App.GetServiceInstance<MasterViewModel>(); }
        }

        public StartupViewModel Startup
        {
            get { return App.GetServiceInstance<StartupViewModel>(); }
        }

        public NoLicenseViewModel NoLicense
        {
            get { return App.GetServiceInstance<NoLicenseViewModel>(); }
        }

        public MainViewModel Main
        {
            get { return App.GetServiceInstance<MainViewModel>(); }
        }

        public DevicesViewModel Devices
        {
            get { return App.GetServiceInstance<DevicesViewModel>(); }
        }

        public FiltersViewModel Filters
        {
            get { return App.GetServiceInstance<FiltersViewModel>(); }
        }

        public ReadingDetailsViewModel ReadingDetails
        {
            get { return App.GetServiceInstance<ReadingDetailsViewModel>(); }
        }

        public ReportingViewModel Reporting
        {
            get { return App.GetServiceInstance<ReportingViewModel>(); }
        }

        public ExportingViewModel Exporting
        {
            get { return App.GetServiceInstance<ExportingViewModel>(); }
        }

        public SettingsViewModel Settings
        {
            get { return App.GetServiceInstance<SettingsViewModel>(); }
        }

        public ChangeLanguageViewModel ChangeLanguage
        {
            get { return App.GetServiceInstance<ChangeLanguageViewModel>(); }
        }

        public AutomationViewModel Automation
        {
            get { return App.GetServiceInstance<AutomationViewModel>(); }
        }

        public LicenseViewModel License
        {
            get { return App.GetServiceInstance<LicenseViewModel>(); }
        }

        public ContextHelpViewModel ContextHelp
        {
            get { return App.GetServiceInstance<ContextHelpViewModel>(); }
        }

        public FirstTimeSetupViewModel FirstTimeSetup
        {
            get { return App.GetServiceInstance<FirstTimeSetupViewModel>(); }
        }
    }
}
