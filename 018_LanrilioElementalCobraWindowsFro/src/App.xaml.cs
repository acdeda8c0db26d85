/*
 * Sets up the WPF application for the frontend. The static constructor runs before any instance
 * exists. It reads the company, program name and title from App.config and terminates the process
 * if one is missing. It then derives per-user and machine storage paths, loads the NLog
 * configuration from a resource and hooks process-wide exception logging. Finally it loads report
 * and export plugins from folders next to the executable and registers models and loaders in
 * SimpleIoc. The instance constructor records itself for Current and, on Startup, merges each
 * plugin's settings view into the application resources. The static helpers register a service
 * only when it is absent and resolve services through ServiceLocator.
 */
namespace Lanrilio.Elemental.Cobra.WindowsFrontend
{
  using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
  using Lanrilio.Elemental.Exporting;
  using Lanrilio.Elemental.Reporting;
  using Lanrilio.EventProviders;
  using Lanrilio.Extentions;
  using CommonServiceLocator;
  using GalaSoft.MvvmLight.Ioc;
  using Microsoft.Win32;
  using NLog;
  using NLog.Config;
  using System;
  using System.Configuration;
  using System.Diagnostics;
  using System.IO;
  using System.Linq;
  using System.Linq.Expressions;
  using System.Reflection;
  using System.Resources;
  using System.Security.Principal;
  using System.Text.RegularExpressions;
  using System.Threading.Tasks;
  using System.Windows;
  using System.Xml;

  /// <inheritdoc />
  /// <summary>
  /// Interaction logic for App.xaml.
  /// </summary>
  public partial class App
  {
    #region Fields

    #region Constants (uppercase in this case, because of upstream API)

    public static readonly int LOCK_TIMEOUT = 5000;
    public static readonly int LONG_LOCK_TIMEOUT = 10000;

    #endregion

    /// <summary>
    /// Stays null until the instance constructor runs and backs the Current property.
    /// </summary>
    protected static App appInstance = null;

    /// <summary>
    /// Subfolder names are combined with the directory of the executing assembly, not the working
    /// directory.
    /// </summary>
    protected static readonly string reportingFolder = "reporting";
    protected static readonly string exportingFolder = "exporting";

    #region Publics

    /// <summary>
    /// Assigned only in the static constructor from App.config.
    /// </summary>
    public static readonly string Company;
    public static readonly string Program;
    public static readonly string Title;

    /// <summary>
    /// Built from the roaming (per-user) and common (all-users) application data folders, each
    /// followed by Company and then Program.
    /// </summary>
    public static readonly string UserStoragePath;
    public static readonly string MachineStoragePath;

    #endregion

    /// <summary>
    /// The logger for this instance.
    /// </summary>
    private static readonly Logger logger = LogManager.GetCurrentClassLogger();

    #endregion

    #region Constructors

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Reviewed. The static constructors are needed to initialize NLog variables prior to any inline initialization.")]
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.ControlAppDomain)]
    static App()
    {
      var DOCUMENT_ALL_USERS = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
      var DOCUMENT_PER_USER = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

      // Each key is checked before it is read, so a missing key ends in an event-log entry and
      // process exit rather than a null Path.Combine argument later.
      if (ConfigurationManager.AppSettings.AllKeys.Contains("Company"))
        Company = ConfigurationManager.AppSettings["Company"];
      else exitWithErrorMessage("'Company' not found in 'App.config', exitng now.");

      if (ConfigurationManager.AppSettings.AllKeys.Contains("ProgramName"))
        Program = ConfigurationManager.AppSettings["ProgramName"];
      else exitWithErrorMessage("'ProgramName' not found in 'App.config', exitng now.");

      if (ConfigurationManager.AppSettings.AllKeys.Contains("ProgramTitle"))
        Title = ConfigurationManager.AppSettings["ProgramTitle"];
      else exitWithErrorMessage("'ProgramTitle' not found in 'App.config', exitng now.");

      UserStoragePath = Path.Combine(DOCUMENT_PER_USER, Company, Program);
      MachineStoragePath = Path.Combine(DOCUMENT_ALL_USERS, Company, Program);

      var isElevated = false;

      // Membership in the Administrators role picks the "admin" or "user" suffix of the log file
      // name.
      using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
      {
        var principal = new WindowsPrincipal(identity);
        var isAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);

        isElevated = isAdmin;
      }

      // load & configure NLog
      var manager = new ResourceManager(typeof(Properties.Config));
      // The NLog XML is stored as the string resource "nlog". It must be loaded before the
      // variables below are set, because they belong to this Configuration object.
      using (StringReader reader = new StringReader(manager.GetString("nlog")))
      {
        LogManager.Configuration = new XmlLoggingConfiguration(XmlReader.Create(reader), null);
        manager.ReleaseAllResources();
      }

      var invalidFileChars = Path.GetInvalidFileNameChars();
      // Builds a regex character class from the escaped invalid file-name characters, so each run
      // of them becomes one underscore, e.g. "a<>b" becomes "a_b".
      var safeUser = Environment.UserName.ReplaceAll(@"[" + Regex.Escape(invalidFileChars.ConcatAsString("")) + "]+", "_");
      // For example, user "u1" in the Administrators role gives "u1.admin".
      var safeLogFileName = $"{safeUser}.{(isElevated ? "admin" : "user")}";

      // Targets in the loaded configuration that use these variables get the machine storage
      // folder and the per-user file name.
      LogManager.Configuration.Variables["basedir"] = MachineStoragePath;
      LogManager.Configuration.Variables["logfilename"] = safeLogFileName;

      // Hooked before plugin loading and service registration, so exceptions reaching these events
      // during the rest of startup are logged.
      AppDomain.CurrentDomain.UnhandledException += unhandledExceptionHandler;
      TaskScheduler.UnobservedTaskException += unobservedTaskException;

      var frontendFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
      var reportingPath = Path.Combine(frontendFolder, reportingFolder);
      var exportingPath = Path.Combine(frontendFolder, exportingFolder);

      // create report loader, since we've got an local context reporting is facilitated in the frontend
      var reportLoader = new PluginLoader<IReport, ReportEntryPoint>(reportingPath);
      // Each loader is built once here and registered below with a factory that returns this same
      // object, so ReportLoader and ExportLoader see the plugins scanned at startup.
      reportLoader.Update();

      // create export loader, since we've got an local context exporting is facilitated in the frontend
      var exportLoader = new PluginLoader<IExport, ExportEntryPoint>(exportingPath);
      exportLoader.Update();

      // let's get ready....
      ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);

      // register services
      SimpleIoc.Default.Register<IMainModel, Model.MainModel>();
      SimpleIoc.Default.Register<IServiceController, Model.ServiceController>();
      // Registered with a factory so the settings object receives the per-user storage path.
      SimpleIoc.Default.Register<IUserSettings>(() => new Model.UserSettings(UserStoragePath));
      SimpleIoc.Default.Register<IServiceCommunicator, Model.ServiceCommunicator>();
      SimpleIoc.Default.Register<ITemplatesModel, Model.TemplatesModel>();
      SimpleIoc.Default.Register<IAutomationModel, Model.AutomationModel>();
      SimpleIoc.Default.Register<IDevicesModel, Model.DevicesModel>();
      SimpleIoc.Default.Register<IFiltersModel, Model.FiltersModel>();
      SimpleIoc.Default.Register<PluginLoader<IReport, ReportEntryPoint>>(() => { return reportLoader; });
      SimpleIoc.Default.Register<PluginLoader<IExport, ExportEntryPoint>>(() => { return exportLoader; });

      // Resolving IUserSettings here creates the settings instance during static construction. Any
      // level other than exactly "Trace" disables Trace on every logging rule.
      if (ServiceLocator.Current.GetInstance<IUserSettings>().SelectedLogLevel != "Trace")
      {
        LogManager.Configuration.LoggingRules.For((r, _) => { r.DisableLoggingForLevel(LogLevel.Trace); });
      }

      // Applies the changed rules to loggers created earlier, such as the static logger field.
      LogManager.ReconfigExistingLoggers();

      // install system time change listener for notification of day changed
      SystemEvents.TimeChanged += ((sender, e) =>
      {
        DayChangedNotifier.SystemTimeChanged();
      });
    }

    public App()
    : base()
    {
      // Each construction overwrites the static reference, so Current returns the most recent
      // instance.
      App.appInstance = this;

      // Plugin settings views are merged at Startup; by then the static constructor has populated
      // both loaders.
      this.Startup += app_Startup;

      // The handler only logs and does not set Handled, so WPF's default handling of the exception
      // still applies.
      this.DispatcherUnhandledException += dispatcherUnhandledExceptionHandler;
    }

    #endregion

    #region Properties

    public static App Current { get { return App.appInstance; } }

    /// <summary>
    /// Resolved from the container on every access, which returns the loader instance registered in
    /// the static constructor.
    /// </summary>
    public PluginLoader<IReport, ReportEntryPoint> ReportLoader { get { return App.GetServiceInstance<PluginLoader<IReport, ReportEntryPoint>>(); } }

    public PluginLoader<IExport, ExportEntryPoint> ExportLoader { get { return App.GetServiceInstance<PluginLoader<IExport, ExportEntryPoint>>(); } }

    #endregion

    #region Static

    #region (public) Methods

    /// <summary>
    /// Does nothing once any locator provider has been set.
    /// </summary>
    public static void EnsureServiceProviderSet()
    {
      if (!ServiceLocator.IsLocationProviderSet)
        ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);
    }

    /// <summary>
    /// Skips registration when the type is already registered, so the first registration wins.
    /// </summary>
    public static void EnsureServiceRegistered<TClass>() where TClass : class
    {
      if (!SimpleIoc.Default.IsRegistered<TClass>()) SimpleIoc.Default.Register<TClass>();
    }

    public static void EnsureServiceRegistered<TClass>(Func<TClass> factory) where TClass : class
    {
      if (!SimpleIoc.Default.IsRegistered<TClass>()) SimpleIoc.Default.Register<TClass>(factory);
    }

    /// <summary>
    /// Checks TInterface rather than TClass, so an existing mapping of the interface to another
    /// class stays in place.
    /// </summary>
    public static void EnsureServiceRegistered<TInterface, TClass>()
    where TInterface : class
    where TClass : class, TInterface
    {
      if (!SimpleIoc.Default.IsRegistered<TInterface>()) SimpleIoc.Default.Register<TInterface, TClass>();
    }

    public static T GetServiceInstance<T>()
    {
      return ServiceLocator.Current.GetInstance<T>();
    }

    #endregion

    #endregion

    #region Methods

    /// <summary>
    /// Each plugin supplies a settings view that is added as a merged dictionary, making its
    /// resources reachable through application resource lookup.
    /// </summary>
    protected void mergeReporterSettingsViews()
    {
      foreach (var reporterPlugin in ReportLoader.Plugins)
        this.Resources.MergedDictionaries.Add(reporterPlugin.GetSettingsView());
    }

    protected void mergeExporterSettingsViews()
    {
      foreach (var exporterPlugin in ExportLoader.Plugins)
        this.Resources.MergedDictionaries.Add(exporterPlugin.GetSettingsView());
    }

    #region Event Handler

    private void app_Startup(object sender, StartupEventArgs e)
    {
      this.mergeReporterSettingsViews();
      this.mergeExporterSettingsViews();
    }

    private void dispatcherUnhandledExceptionHandler(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
    {
      // Each exception source logs under its own logger name, so logging rules can route them
      // separately.
      var logger = LogManager.GetLogger("DISPATCHER_UNHANDLED_EXCEPTION");
      var message = "UNHANDLED DISPATCHER EXCEPTION!.";

      logger.Error(e.Exception, message);
    }

    private static void unobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
    {
      var logger = LogManager.GetLogger("UNOBSERVED_TASK_EXCEPTION");
      var message = "UNOBSERVED TASK EXCEPTION!.";

      logger.Error(e.Exception, message);
    }

    private static void unhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
    {
      var logger = LogManager.GetLogger("APPDOMAIN_UNHANDLED_EXCEPTION");
      // The message records whether the runtime will terminate after this event.
      var message = $"UNHANDLED EXCEPTION! Runtime terminating is '{e.IsTerminating}'.";

      // ExceptionObject is typed as object, so a non-Exception value is logged as the message
      // alone.
      if (e.ExceptionObject is Exception ex)
        logger.Fatal(ex, message);
      else
        logger.Fatal(message);
    }

    #endregion

    private static void exitWithErrorMessage(string message)
    {
      try
      {
        // Writing may throw, for example if the event source cannot be used. The finally block
        // still calls Environment.Exit(-1), which ends the process before any such exception
        // propagates.
        using (var log = new EventLog("Application"))
        {
          log.Source = "lanrilio cobra frontend";
          log.WriteEntry(message, EventLogEntryType.Error);
        }
      }
      finally
      {
        Environment.Exit(-1);
      }
    }

    #endregion
  }
}
