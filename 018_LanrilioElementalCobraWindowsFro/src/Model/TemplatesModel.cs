/*
 * Keeps the client's lists of report and export templates in step with a settings service, and
 * tracks which template of each kind is current together with the plugin-made report builder or
 * exporter that goes with it. Templates are requested from the service when it is up at
 * construction, on reconnection and on a license change. The reply, matched by an operation id,
 * fills the lists and selects a current template, or starts creating defaults when a list comes
 * back empty. Saves and deletes are only sent to the service; the lists change when its update and
 * delete notifications return, and a dictionary keyed by operation id carries a save's "make
 * current" choice across that round trip. Each list is guarded by its own lock, and a selection
 * change swaps the builder or exporter before raising its event.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Exporting;
using Lanrilio.Elemental.Reporting;
using NLog;
using Lanrilio.Localization;
using Lanrilio.Extentions;
using Lanrilio.Elemental.Generalized;
using System.Threading.Tasks;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
{

    /// <summary>
    /// Most report methods below have an export twin with the same steps on the export list,
    /// loader, dictionary and event. The export side also binds device names and forwards preview
    /// strings, while the report side moves the preview page handler between builders.
    /// </summary>
    public class TemplatesModel : ITemplatesModel
    {

        #region fields

        /// <summary>
        /// Gives the service state (IsUp, IsUpChanged) and the factory material libraries that are
        /// passed to each new builder or exporter.
        /// </summary>
        protected readonly IMainModel mainModel;
        protected readonly IServiceCommunicator serviceCommunicator;
        /// <summary>
        /// Plugin loaders taken from the application. Their Plugins are searched by exact settings
        /// type to find a builder or exporter, default settings and license status.
        /// </summary>
        protected PluginLoader<IReport, ReportEntryPoint> reportLoader;
        protected PluginLoader<IExport, ExportEntryPoint> exportLoader;
        protected IReportBuilder currentReportBuilder;
        protected IExporter currentExporter;
        protected ReportSettingsBase currentReportTemplate;
        protected ExportSettingsBase currentExportTemplate;
        /// <summary>
        /// Kept here so it can be taken off the old report builder and put on each new one whenever
        /// the current report template changes.
        /// </summary>
        protected PreviewPageAvailableHandler previewPageAvailableHandler;
        /// <summary>
        /// Set only while default templates of that kind are being sent to the service. While a
        /// flag is set, serviceCommunicator_SettingsChangedUpdate ignores update notifications of
        /// that kind.
        /// </summary>
        protected bool isCreatingDefaultReports;
        protected bool isCreatingDefaultExports;
        protected bool isUpdatingCurrentReport;
        private IDevicesModel devicesModel;
        /// <summary>
        /// Storage ids of the current templates, recorded when the service goes down, so that the
        /// same templates can be selected again after the reload.
        /// </summary>
        private long? oldReportId;
        private long? oldExportId;


        /// <summary>
        /// Map the operation id of each pending save to its makeCurrent flag. The entry is taken
        /// out when the service's update notification with that id arrives for a template not yet
        /// in the list.
        /// </summary>
        protected ConcurrentDictionary<Guid, bool> saveReportOperationIds;
        protected ConcurrentDictionary<Guid, bool> saveExportOperationIds;

        #endregion


        #region events

        public event EventHandler CurrentReportTemplateChanged;
        public event EventHandler CurrentExportTemplateChanged;
        public event PreviewStringUpdatedHandler ExportPreviewUpdated;

        #endregion


        #region constructors

        /// <summary>
        /// Creates the collections first, because UpdateDefaultTemplates, the service handlers and
        /// loadTemplates all write to them.
        /// </summary>
        public TemplatesModel(
            IMainModel mainModel,
            IServiceCommunicator serviceCommunicator
            )
        {

            this.mainModel = mainModel;
            this.serviceCommunicator = serviceCommunicator;
            reportLoader = App.Current.ReportLoader;
            ReportTemplates = new NotifyingList<ReportSettingsBase>();
            DefaultReportTemplates = new NotifyingList<ReportSettingsBase>();
            saveReportOperationIds = new ConcurrentDictionary<Guid, bool>();
            exportLoader = App.Current.ExportLoader;
            ExportTemplates = new NotifyingList<ExportSettingsBase>();
            DefaultExportTemplates = new NotifyingList<ExportSettingsBase>();
            saveExportOperationIds = new ConcurrentDictionary<Guid, bool>();

            // Defaults come only from licensed plugins and are kept locally; nothing is sent to
            // the service here.
            UpdateDefaultTemplates();

            // handlers for receiving sending data from service
            serviceCommunicator.SettingsReceived += serviceCommunicator_SettingsReceived;
            // These handlers are attached before loadTemplates sends its request, so a reply that
            // comes back at once still reaches serviceCommunicator_SettingsReceived.
            serviceCommunicator.SettingsChangedUpdate += serviceCommunicator_SettingsChangedUpdate;
            serviceCommunicator.SettingsChangedDelete += serviceCommunicator_SettingsChangedDelete;

            // reload templates on service reconnection
            mainModel.IsUpChanged += mainModel_IsUpChanged;
            // When the service is not up yet, loading waits until IsUpChanged reports true.
            if (mainModel.IsUp) {
                loadTemplates();
            }

            // A license change can add or remove plugins, so licenseUpdated rebuilds the defaults
            // and reloads the templates.
            LicensingHelper.AddLicenseUpdatedHandler(licenseUpdated);

            // The lambda bound in ChangeCurrentExportTemplate reads this field each time it is
            // called, not when it is bound.
            devicesModel = App.GetServiceInstance<IDevicesModel>();
        }

        #endregion


        #region logger

        private static Logger logger = LogManager.GetCurrentClassLogger();

        #endregion


        #region accessors

        /// <summary>
        /// Stored templates as received from the service. Writers, and most readers, go through the
        /// list's Lock.
        /// </summary>
        public NotifyingList<ReportSettingsBase> ReportTemplates { get; protected set; }
        /// <summary>
        /// Unstored default settings, one per licensed plugin. They are the source for a
        /// replacement when the last template of a type is deleted.
        /// </summary>
        public NotifyingList<ReportSettingsBase> DefaultReportTemplates { get; internal set; }
        public NotifyingList<ExportSettingsBase> ExportTemplates { get; protected set; }
        public NotifyingList<ExportSettingsBase> DefaultExportTemplates { get; internal set; }

        /// <summary>
        /// Created anew by ChangeCurrentReportTemplate for each selection; null whenever no report
        /// template is selected.
        /// </summary>
        public IReportBuilder CurrentReportBuilder
        {
            get { return currentReportBuilder; }
            protected set { currentReportBuilder = value; }
        }

        public IExporter CurrentExporter
        {
            get => currentExporter;
            // Moves the PreviewUpdated subscription from the old exporter to the new one, so only
            // the current exporter's previews reach ExportPreviewUpdated. Assigning null only
            // detaches.
            protected set {
                if (currentExporter != null) {
                    currentExporter.PreviewUpdated -= currentExporter_PreviewUpdated;
                }
                currentExporter = value;
                if (currentExporter != null) {
                    currentExporter.PreviewUpdated += currentExporter_PreviewUpdated;
                }
            }
        }

        /// <summary>
        /// Within this class the backing fields are set only by ChangeCurrentReportTemplate and
        /// ChangeCurrentExportTemplate, which keep each template and its builder or exporter
        /// together.
        /// </summary>
        public ReportSettingsBase CurrentReportTemplate => currentReportTemplate;
        public ExportSettingsBase CurrentExportTemplate => currentExportTemplate;

        public PreviewPageAvailableHandler PreviewPageAvailableHandler
        {
            get => previewPageAvailableHandler;
            // Detaches the old handler from the current builder before the swap, then attaches the
            // new one. Setting null leaves the builder with no handler.
            set {
                tryRemovePreviewPageAvailableHandler();
                previewPageAvailableHandler = value;
                tryAddPreviewPageAvailableHandler();
            }
        }

        #endregion


        #region methods

        /// <summary>
        /// Uses the first report plugin whose settings type equals the template's exact runtime
        /// type and creates a fresh builder from it, so a subclass of that type does not match. A
        /// null template, a missing plugin or an exception while wiring each leave both template
        /// and builder null, and CurrentReportTemplateChanged is raised in every case.
        /// </summary>
        public void ChangeCurrentReportTemplate(ReportSettingsBase template)
        {
            // Detach from the outgoing builder first: CurrentReportBuilder is replaced below, and
            // once it is, the old builder can no longer be reached to take the handler off.
            tryRemovePreviewPageAvailableHandler();

            if (template == null) {
                currentReportTemplate = null;
                CurrentReportBuilder = null;
            }
            else {
                var reportBuilder = reportLoader.Plugins
                    .FirstOrDefault(report => report.ReportSettingsType.Equals(template.GetType()))
                    ?.CreateReportBuilder();
                if (reportBuilder == null) {
                    logger.Error($"Could not find a report builder of type '{template.GetType()}' "
                        + $"for the setting '{template.Name ?? "NULL"}'.");
                    currentReportTemplate = null;
                    CurrentReportBuilder = null;
                }
                else {
                    try {
                        currentReportTemplate = template;
                        CurrentReportBuilder = reportBuilder;
                        // Material libraries are handed over only after the main model reports
                        // them initiated; until then the builder starts without them.
                        if (mainModel.AreFactoryMaterialLibrariesInitiated) {
                            CurrentReportBuilder.SetFactoryMaterialLibraries(mainModel.FactoryMaterialLibraries);
                        }
                        tryAddPreviewPageAvailableHandler();
                    }
                    catch (Exception e) {
                        logger.Error(e, "Error finalizing stuff after updateing add in controller.");
                        currentReportTemplate = null;
                        CurrentReportBuilder = null;
                    }
                }
            }
            // Raised even when the selection ended up null, so listeners also learn about
            // failures.
            CurrentReportTemplateChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Follows the same selection rules as ChangeCurrentReportTemplate, using the export
        /// plugins. The CurrentExporter setter moves the preview subscription, and the new exporter
        /// is also given a way to name the device of a reading.
        /// </summary>
        public void ChangeCurrentExportTemplate(ExportSettingsBase template)
        {
            if (template == null) {
                currentExportTemplate = null;
                CurrentExporter = null;
            }
            else {
                var replacementExporter = exportLoader.Plugins
                    .FirstOrDefault(export => export.ExportSettingsType.Equals(template.GetType()))
                    ?.CreateExporter();
                if (replacementExporter == null) {
                    logger.Error($"Could not find a exporter of type '{template.GetType()}' "
                        + $"for the setting '{template.Name ?? "NULL"}'.");
                    currentExportTemplate = null;
                    CurrentExporter = null;
                }
                else {
                    try {
                        currentExportTemplate = template;
                        CurrentExporter = replacementExporter;
                        if (mainModel.AreFactoryMaterialLibrariesInitiated) {
                            CurrentExporter.SetFactoryMaterialLibraries(mainModel.FactoryMaterialLibraries);
                        }
                        // The lambda reads devicesModel when the exporter calls it, so it uses
                        // whatever instance the field holds at that moment.
                        CurrentExporter.BindDeviceNames((Reading reading) => {
                            return devicesModel.GetDeviceName(reading);
                        });
                    }
                    catch (Exception e) {
                        logger.Error(e, "Error finalizing stuff after updateing add in controller.");
                        currentExportTemplate = null;
                        CurrentExporter = null;
                    }
                }
            }
            CurrentExportTemplateChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Rebuilds both default lists from scratch with settings for the current UI culture.
        /// Unlicensed plugins contribute nothing, so after a license change the lists can shrink or
        /// grow.
        /// </summary>
        public void UpdateDefaultTemplates()
        {
            DefaultReportTemplates.Clear();
            var reports = reportLoader.Plugins;
            foreach (var report in reports) {
                if (report.IsLicensed) {
                    DefaultReportTemplates.Add(report.GetDefaultReportSettings(LocalizationHelper.CurrentCultureInfo));
                }
            }

            DefaultExportTemplates.Clear();
            var exports = exportLoader.Plugins;
            foreach (var export in exports) {
                if (export.IsLicensed) {
                    DefaultExportTemplates.Add(export.GetDefaultExportSettings(LocalizationHelper.CurrentCultureInfo));
                }
            }
        }

        /// <summary>
        /// Clears both lists and asks the service for all settings; the reply is handled in
        /// serviceCommunicator_SettingsReceived. If a lock cannot be taken, the clear is skipped
        /// and logged, and the request still goes out.
        /// </summary>
        protected void loadTemplates()
        {
            ReportTemplates.Lock.TryWriteLockOnce(
                () => {
                    ReportTemplates.Clear();
                }, () => {
                    logger.Error("Unable to get lock to clear report templates.");
                });
            ExportTemplates.Lock.TryWriteLockOnce(
                () => {
                    ExportTemplates.Clear();
                }, () => {
                    logger.Error("Unable to get lock to clear export templates.");
                });
            // A new id for each request is stored before sending, so only the reply to the latest
            // request is accepted and replies to earlier ones fail the id check.
            settingsRequestOperationId = Guid.NewGuid();
            serviceCommunicator?.RequestSettings(settingsRequestOperationId);
        }

        // Method SaveTemplate adds the new template (and updates the service) if no id is given, if an id is given,
        // it will update the template with the new info (if such a template with that id exists).
        public void SaveTemplate(ReportSettingsBase templateToSave, bool makeCurrent = false)
        {
            // The operation id goes to the service and comes back on the update notification,
            // where reportSettingsChanged uses it to look up makeCurrent.
            var operationId = Guid.NewGuid();
            // If the id cannot be recorded, the flag can't be recovered later, so a requested
            // selection is cleared at once.
            if (!saveReportOperationIds.TryAdd(operationId, makeCurrent)) {
                logger.Error("Unable to add report save operation id to dictionary.");
                if (makeCurrent) {
                    ChangeCurrentReportTemplate(null);
                }
            }
            // A template with storage is an edit: it must match an entry in ReportTemplates by
            // StorageId, or nothing is sent. A failed read lock also yields null and so also stops
            // the save. A template without storage is sent as new and gets its id from the update
            // notification.
            if (templateToSave.GetStorage()) {
                if (ReportTemplates.Lock.TryReadLockOnce(
                    () => {
                        return ReportTemplates.FirstOrDefault(t => t.StorageId?.Equals(templateToSave.StorageId) ?? false);
                    },
                    () => {
                        logger.Error("Unable to get lock to get report template.");
                        return null;
                    }) == null) {
                    logger.Error($"Cannot save edited template '{templateToSave.Name ?? "NULL"}' as the original could not be found.");
                    return;
                }
                // The local list is not touched here. The edited template replaces the stored one
                // only when the service's update notification comes back.
                serviceCommunicator.UpdateSettings(NamedStorableHolder.CreateUpdate(templateToSave), operationId);
            }
            else {
                serviceCommunicator.UpdateSettings(NamedStorableHolder.CreateNew(templateToSave), operationId);
            }
        }

        /// <summary>
        /// Export twin of the report SaveTemplate, using saveExportOperationIds, ExportTemplates
        /// and ChangeCurrentExportTemplate.
        /// </summary>
        public void SaveTemplate(ExportSettingsBase templateToSave, bool makeCurrent = false)
        {
            var operationId = Guid.NewGuid();
            if (!saveExportOperationIds.TryAdd(operationId, makeCurrent)) {
                logger.Error("Unable to add export save operation id to dictionary.");
                if (makeCurrent) {
                    ChangeCurrentExportTemplate(null);
                }
            }
            if (templateToSave.GetStorage()) {
                if (ExportTemplates.Lock.TryReadLockOnce(
                    () => {
                        return ExportTemplates.FirstOrDefault(t => t.StorageId?.Equals(templateToSave.StorageId) ?? false);
                    },
                    () => {
                        logger.Error("Unable to get lock to get export template.");
                        return null;
                    }) == null) {
                    logger.Error($"Cannot save edited template '{templateToSave.Name ?? "NULL"}' as the original could not be found.");
                    return;
                }
                serviceCommunicator.UpdateSettings(NamedStorableHolder.CreateUpdate(templateToSave), operationId);
            }
            else {
                serviceCommunicator.UpdateSettings(NamedStorableHolder.CreateNew(templateToSave), operationId);
            }
        }

        /// <summary>
        /// Sends a delete request only for a non-null, stored template while the service is
        /// connected. The entry is removed from ReportTemplates later by
        /// reportSettingsChangedDelete, not here.
        /// </summary>
        public void DeleteTemplate(ReportSettingsBase templateToDelete)
        {
            if (templateToDelete == null) {
                logger.Warn("Cannot delete NULL template. Aborting.");
                return;
            }
            if (!templateToDelete.GetStorage()) {
                logger.Warn("Cannot delete template with no storage id. Aborting.");
                return;
            }
            if (serviceCommunicator.ServiceConnectionStatus != ServiceConnectionStatus.CONNECTED) {
                logger.Warn("Cannot delete template without service connection. Aborting.");
                return;
            }
            var templateHolder = NamedStorableHolder.CreateUpdate(templateToDelete);
            // StorageId.Value is read only after GetStorage() has passed above.
            templateHolder.SetStorage(templateToDelete.StorageId.Value);
            serviceCommunicator.DeleteSettings(templateHolder, Guid.NewGuid());

            // Counts the templates of the same runtime type that ReportTemplates still holds. If
            // there are none, a copy of that type's default is saved as new, which gives the type
            // a template again. A failed read lock counts as 1, which skips this step.
            var templateToDeleteType = templateToDelete.GetType();
            if (ReportTemplates.Lock.TryReadLockOnce(
                () => {
                    return ReportTemplates.Where(template => template.GetType().Equals(templateToDeleteType)).Count();
                },
                () => {
                    logger.Error("Unable to get lock to get report template count.");
                    return 1;
                }) == 0)
            {
                var defaultSettings = DefaultReportTemplates.FirstOrDefault(defaultTemplate => defaultTemplate.GetType().Equals(templateToDeleteType)).Copy();
                // A default with an empty name takes the name of its settings class instead.
                if (string.IsNullOrEmpty(defaultSettings.Name)) {
                    defaultSettings.Name = defaultSettings.GetType().Name;
                }
                SaveTemplate(defaultSettings);
            }
        }

        /// <summary>
        /// Export twin of the report DeleteTemplate, checking ExportTemplates and copying from
        /// DefaultExportTemplates.
        /// </summary>
        public void DeleteTemplate(ExportSettingsBase templateToDelete)
        {
            if (templateToDelete == null) {
                logger.Warn("Cannot delete NULL template. Aborting.");
                return;
            }
            if (!templateToDelete.GetStorage()) {
                logger.Warn("Cannot delete template with no storage id. Aborting.");
                return;
            }
            if (serviceCommunicator.ServiceConnectionStatus != ServiceConnectionStatus.CONNECTED) {
                logger.Warn("Cannot delete template without service connection. Aborting.");
                return;
            }
            var templateHolder = NamedStorableHolder.CreateUpdate(templateToDelete);
            templateHolder.SetStorage(templateToDelete.StorageId.Value);
            serviceCommunicator.DeleteSettings(templateHolder, Guid.NewGuid());

            var templateToDeleteType = templateToDelete.GetType();
            if (ExportTemplates.Lock.TryReadLockOnce(
                () => {
                    return ExportTemplates.Where(template => template.GetType().Equals(templateToDeleteType)).Count();
                },
                () => {
                    logger.Error("Unable to get lock to get export template count.");
                    return 1;
                }) == 0) {
                var defaultSettings = DefaultExportTemplates.FirstOrDefault(defaultTemplate => defaultTemplate.GetType().Equals(templateToDeleteType)).Copy();
                if (string.IsNullOrEmpty(defaultSettings.Name)) {
                    defaultSettings.Name = defaultSettings.GetType().Name;
                }
                SaveTemplate(defaultSettings);
            }
        }

        /// <summary>
        /// Turns the service's holders into templates and appends them to the lists. Holders are
        /// first narrowed to those whose Type string starts with the full name of either base
        /// class. A null holder in the array throws inside this filter and drops the whole batch.
        /// </summary>
        protected void addTemplatesFromHolders(NamedStorableHolder[] templateHolders)
        {
            if (templateHolders == null) {
                logger.Error("Cannot add from NULL holders");
                return;
            }

            try {
                templateHolders = templateHolders.Where(holder => 
                    (holder.Type?.StartsWith(typeof(ReportSettingsBase).FullName) ?? false)
                    || (holder.Type?.StartsWith(typeof(ExportSettingsBase).FullName) ?? false)
                ).ToArray();
            }
            catch (Exception e) {
                logger.Error(e, "Could not get report and export templates. See inner exception for details.");
                return;
            }

            foreach (var holder in templateHolders) {
                // An unresolved type string skips only that holder. A resolved type is accepted
                // only when its short name is exactly ReportSettingsBase or ExportSettingsBase;
                // the concrete settings class comes from deserializing Data, not from this string.
                var type = Type.GetType(holder.Type);
                if (type == null) {
                    logger.Error($"Error getting type from string '{holder?.Type ?? "NULL"}', continuing with next.");
                    continue;
                }
                try {
                    if (type.Name.Equals(nameof(ReportSettingsBase))) {
                        var reportSetting = getReportSettingsBase(holder);
                        if (reportSetting == null) {
                            continue;
                        }
                        // getReportSettingsBase has already returned null for a missing or
                        // unlicensed plugin; this lookup repeats that test on the deserialized
                        // type.
                        var license = reportLoader.Plugins.FirstOrDefault(r => r.ReportSettingsType.Equals(reportSetting.GetType()))?.IsLicensed ?? false;
                        if (!license) {
                            continue;
                        }
                        // Each holder takes the write lock on its own. A lock failure loses just
                        // that template.
                        ReportTemplates.Lock.TryWriteLockOnce(
                            () => {
                                ReportTemplates.Add(reportSetting);
                            }, () => {
                                logger.Error("Unable to get lock to add report template.");
                            });
                    }
                    else if (type.Name.Equals(nameof(ExportSettingsBase))) {
                        var exportSetting = getExportSettingsBase(holder);
                        if (exportSetting == null) {
                            continue;
                        }
                        var license = exportLoader.Plugins.FirstOrDefault(e => e.ExportSettingsType.Equals(exportSetting.GetType()))?.IsLicensed ?? false;
                        if (!license) {
                            continue;
                        }
                        ExportTemplates.Lock.TryWriteLockOnce(
                            () => {
                                ExportTemplates.Add(exportSetting);
                            }, () => {
                                logger.Error("Unable to get lock to add export template.");
                            });
                    }
                    else {
                        logger.Warn($"Invalid type name '{type.Name}' for adding templates.");
                    }
                }
                catch (Exception e) {
                    // A failure on one holder, such as a failed deserialization or cast, is
                    // logged, and the remaining holders are still processed.
                    logger.Error(e, "Could not create template settings. See inner exception for detail.");
                    continue;
                }
            }
        }

        /// <summary>
        /// Sends one new template for each licensed report plugin to the service. None are added
        /// locally; they come back through update notifications. While the sends run,
        /// isCreatingDefaultReports is set, so report updates arriving in that window are ignored.
        /// </summary>
        protected void createDefaultReportTemplates()
        {
            logger.Trace("Creating default report templates.");
            isCreatingDefaultReports = true;
            var defaults = new List<ReportSettingsBase>();
            var reports = reportLoader.Plugins;
            foreach (var report in reports) {
                if (report.IsLicensed) {
                    defaults.Add(report.GetDefaultReportSettings(LocalizationHelper.CurrentCultureInfo));
                }
            }
            foreach (var defaultSetting in defaults) {
                var addTemplate = NamedStorableHolder.CreateNew(defaultSetting);
                // Each default gets a fresh operation id that is not in saveReportOperationIds, so
                // its update notification selects nothing through the makeCurrent path.
                serviceCommunicator.UpdateSettings(addTemplate, Guid.NewGuid());
            }
            isCreatingDefaultReports = false;
        }

        /// <summary>
        /// Export twin of createDefaultReportTemplates, guarded by isCreatingDefaultExports.
        /// </summary>
        protected void createDefaultExportTemplates()
        {
            logger.Trace("Creating default export templates.");
            isCreatingDefaultExports = true;
            var defaults = new List<ExportSettingsBase>();
            var exports = exportLoader.Plugins;
            foreach (var export in exports) {
                if (export.IsLicensed) {
                    defaults.Add(export.GetDefaultExportSettings(LocalizationHelper.CurrentCultureInfo));
                }
            }
            foreach (var defaultSetting in defaults) {
                var addTemplate = NamedStorableHolder.CreateNew(defaultSetting);
                serviceCommunicator.UpdateSettings(addTemplate, Guid.NewGuid());
            }
            isCreatingDefaultExports = false;
        }

        /// <summary>
        /// Deserializes the holder's data and converts it to ReportSettingsBase at run time through
        /// dynamic, so a payload of another type throws here and the caller catches it. The
        /// holder's StorageId, when present, is applied to the result. Returns null when no plugin
        /// has that exact settings type or the plugin is unlicensed.
        /// </summary>
        protected ReportSettingsBase getReportSettingsBase(NamedStorableHolder holder)
        {
            ReportSettingsBase baseSetting = (dynamic)holder.Data.Deserialize();
            if (holder.StorageId.HasValue) {
                baseSetting.SetStorage(holder.StorageId.Value);
            }
            var license = reportLoader.Plugins.FirstOrDefault(plugin => plugin.ReportSettingsType.Equals(baseSetting.GetType()))?.IsLicensed ?? false;
            if (!license) {
                return null;
            }
            return baseSetting;
        }

        /// <summary>
        /// Export twin of getReportSettingsBase, checked against the export plugins.
        /// </summary>
        protected ExportSettingsBase getExportSettingsBase(NamedStorableHolder holder)
        {
            ExportSettingsBase baseSetting = (dynamic)holder.Data.Deserialize();
            if (holder.StorageId.HasValue) {
                baseSetting.SetStorage(holder.StorageId.Value);
            }
            var license = exportLoader.Plugins.FirstOrDefault(plugin => plugin.ExportSettingsType.Equals(baseSetting.GetType()))?.IsLicensed ?? false;
            if (!license) {
                return null;
            }
            return baseSetting;
        }

        /// <summary>
        /// Splits a type string at a single '/': "A/B" gives ("A", "B"). Null, empty or slash-free
        /// input comes back unchanged with null as the second part, and "A/B/C" splits into three
        /// parts and throws ArgumentException.
        /// </summary>
        protected (string, string) splitType(string type)
        {
            if (string.IsNullOrEmpty(type)) {
                return (type, null);
            }
            if (!type.Contains("/")) {
                return (type, null);
            }
            var parts = type.Split('/');
            if (parts.Length != 2) {
                throw new ArgumentException("Invalid type argument.");
            }
            return (parts[0], parts[1]);
        }

        /// <summary>
        /// Exceptions from detaching are swallowed, so ChangeCurrentReportTemplate and the handler
        /// setter go on with the change either way.
        /// </summary>
        protected void tryRemovePreviewPageAvailableHandler()
        {
            if (CurrentReportBuilder != null && previewPageAvailableHandler != null) {
                try {
                    CurrentReportBuilder.NewPreviewPageAvailable -= previewPageAvailableHandler;
                }
                catch (Exception) {
                }
            }
        }

        /// <summary>
        /// Does nothing until both a builder and a handler exist. The setter and
        /// ChangeCurrentReportTemplate each call it once their side is in place.
        /// </summary>
        protected void tryAddPreviewPageAvailableHandler()
        {
            if (CurrentReportBuilder != null && previewPageAvailableHandler != null) {
                CurrentReportBuilder.NewPreviewPageAvailable += previewPageAvailableHandler;
            }
        }

        #endregion


        #region event handlers

        /// <summary>
        /// Going down only records the current storage ids; lists and selection stay as they are
        /// until the service is up again and loadTemplates clears and refills them.
        /// </summary>
        protected void mainModel_IsUpChanged(object sender, BooleanChangedEventArgs e)
        {
            if (e.Value) {
                loadTemplates();
            }
            else {
                oldReportId = CurrentReportTemplate?.StorageId;
                oldExportId = CurrentExportTemplate?.StorageId;
            }
        }

        /// <summary>
        /// Empty means no request is pending. loadTemplates sets it and the matching reply resets
        /// it, so a second delivery of the same reply is ignored.
        /// </summary>
        private Guid settingsRequestOperationId = Guid.Empty;
        /// <summary>
        /// After filling the lists, selects again the template that was current before a
        /// disconnect, found by storage id, or else the first one. An empty list instead starts
        /// creating defaults on a task pool thread; those templates come back through update
        /// notifications.
        /// </summary>
        protected void serviceCommunicator_SettingsReceived(object sender, NamedStorableHoldersEventArgs e)
        {
            if (e.OperationId != settingsRequestOperationId) {
                logger.Trace("Settings received but operation ids do not match.");
                return;
            }
            logger.Trace($"Settings requested and received.");
            settingsRequestOperationId = Guid.Empty;
            addTemplatesFromHolders(e.NamedStorableHolders);

            // ChangeCurrentReportTemplate runs while this read lock is held, so
            // CurrentReportTemplateChanged subscribers run under it as well.
            ReportTemplates.Lock.TryReadLockOnce(
                () => {
                    if (ReportTemplates.Any()) {
                        ReportSettingsBase newSelectedReportTemplate = null;
                        // If the remembered template is gone, or none was remembered, the first
                        // template in the list is chosen.
                        if (oldReportId != null) {
                            newSelectedReportTemplate = ReportTemplates.FirstOrDefault(template => (template.StorageId == oldReportId));
                        }
                        if (newSelectedReportTemplate == null) {
                            newSelectedReportTemplate = ReportTemplates.FirstOrDefault();
                        }
                        ChangeCurrentReportTemplate(newSelectedReportTemplate);
                    }
                    else {
                        // Exceptions from the background creation are only logged. Nothing is
                        // selected until a notification adds a template and
                        // serviceCommunicator_SettingsChangedUpdate finds no current builder.
                        Task.Factory.StartNew(() => {
                            try {
                                createDefaultReportTemplates();
                            }
                            catch (Exception ex) {
                                logger.Error(ex, "Report templates could not be loaded.");
                            }
                        });
                    }
                }, () => {
                    logger.Error("Unable to get lock to change current report template");
                });

            // Same selection as for reports, using oldExportId and the export list, with the
            // chosen ids traced to the log.
            ExportTemplates.Lock.TryReadLockOnce(
                () => {
                    if (ExportTemplates.Any()) {
                        ExportSettingsBase newSelectedExportTemplate = null;
                        if (oldExportId != null) {
                            newSelectedExportTemplate = ExportTemplates.FirstOrDefault(template => (template.StorageId == oldExportId));
                        }
                        logger.Trace($"newSelectedExportId: '{newSelectedExportTemplate?.StorageId}'");
                        if (newSelectedExportTemplate == null) {
                            newSelectedExportTemplate = ExportTemplates.FirstOrDefault();
                        }
                        logger.Trace($"newSelectedExportId: '{newSelectedExportTemplate?.StorageId}', oldExportId: '{(oldExportId.HasValue ? oldExportId.Value.ToString() : "NULL")}'.");
                        ChangeCurrentExportTemplate(newSelectedExportTemplate);
                    }
                    else {
                        Task.Factory.StartNew(() => {
                            try {
                                createDefaultExportTemplates();
                            }
                            catch (Exception ex) {
                                logger.Error(ex, "Export templates could not be loaded.");
                            }
                        });
                    }
                }, () => {
                    logger.Error("Unable to get lock to change current export template");
                });
        }

        /// <summary>
        /// Routes a service update by the holder's type prefix, checking export types first.
        /// Updates of a kind are ignored while defaults of that kind are being sent. After an
        /// update, if there is still no builder or exporter, the first template of that list is
        /// selected, read without taking the list lock.
        /// </summary>
        protected void serviceCommunicator_SettingsChangedUpdate(object sender, SettingsUpdatedEventArgs e)
        {
            logger.Trace($"Setting '{e?.NamedStorableHolder?.Name ?? "NULL"}' changed.");
            if (e.NamedStorableHolder.Type.StartsWith(typeof(ExportSettingsBase).FullName) && !isCreatingDefaultExports) {
                exportSettingsChanged(e);
                if (CurrentExporter == null) {
                    ChangeCurrentExportTemplate(ExportTemplates.FirstOrDefault());
                }
            }
            else if (e.NamedStorableHolder.Type.StartsWith(typeof(ReportSettingsBase).FullName) && !isCreatingDefaultReports) {
                reportSettingsChanged(e);
                if (CurrentReportBuilder == null) {
                    ChangeCurrentReportTemplate(ReportTemplates.FirstOrDefault());
                }
            }
        }

        /// <summary>
        /// Uses the same prefix routing as serviceCommunicator_SettingsChangedUpdate, without the
        /// default-creation checks.
        /// </summary>
        protected void serviceCommunicator_SettingsChangedDelete(object sender, SettingsUpdatedEventArgs e)
        {
            logger.Trace($"Setting '{e?.NamedStorableHolder?.Name ?? "NULL"}' was deleted.");
            if (e.NamedStorableHolder.Type.StartsWith(typeof(ExportSettingsBase).FullName)) {
                exportSettingsChangedDelete(e);
            }
            else if (e.NamedStorableHolder.Type.StartsWith(typeof(ReportSettingsBase).FullName)) {
                reportSettingsChangedDelete(e);
            }
        }

        /// <summary>
        /// Applies one update notification; a holder whose storage id is null or -1 is rejected.
        /// The entry is matched by the storage id inside the deserialized payload. With no match,
        /// the template is treated as new, given the holder's id and appended; with a match, it
        /// replaces the old entry at the same index.
        /// </summary>
        protected void reportSettingsChanged(SettingsUpdatedEventArgs e)
        {
            logger.Trace($"Report setting '{e?.NamedStorableHolder?.Name ?? "NULL"}' changed.");
            if (e?.NamedStorableHolder?.StorageId == null || e?.NamedStorableHolder?.StorageId == -1) {
                logger.Error($"Could not update '{e?.NamedStorableHolder?.Name ?? "NULL"}': No storage id.");
                return;
            }
            ReportSettingsBase changedTemplate = null;
            try {
                changedTemplate = (ReportSettingsBase)((dynamic)e.NamedStorableHolder.Data.Deserialize());
            }
            catch (Exception ex) {
                logger.Error(ex, "Unable to get report template from holder with id '"
                    + (e?.NamedStorableHolder?.StorageId?.ToString() ?? "NULL") + "' for update.");
                return;
            }

            // Waits up to 2000 ms for the write lock. On timeout the update is dropped and only
            // logged.
            if (ReportTemplates.Lock.TryEnterWriteLock(2000)) {
                try {
                    var replaceTemplate = ReportTemplates
                        .FirstOrDefault(reportTemplate => (reportTemplate.StorageId == changedTemplate.StorageId));
                    var index = ReportTemplates.IndexOf(replaceTemplate);
                    if (replaceTemplate == null) {
                        changedTemplate.SetStorage(e.NamedStorableHolder.StorageId.Value);
                        ReportTemplates.Add(changedTemplate);
                        var beSelectedAfterSave = false;
                        // Only updates that answer a SaveTemplate call have an entry here. For
                        // others, such as defaults from createDefaultReportTemplates, the lookup
                        // fails and is logged, and nothing is selected even if no template is
                        // current.
                        if (!saveReportOperationIds.TryRemove(e.OperationId, out beSelectedAfterSave)) {
                            logger.Error("Unable to get make current info for report save operation id from dictionary.");
                        }
                        else if (beSelectedAfterSave || CurrentReportTemplate == null) {
                            // Selected when the save asked for it or when nothing is current yet;
                            // for example, SaveTemplate(t, true) makes t current once the service
                            // confirms it.
                            ChangeCurrentReportTemplate(changedTemplate);
                        }
                    }
                    else {
                        ReportTemplates[index] = changedTemplate;
                    }
                    // When the replaced entry was the current one (compared by reference), the
                    // selection is rebuilt so that a new builder is made for the updated settings.
                    if (replaceTemplate != null && CurrentReportTemplate == replaceTemplate) {
                        ChangeCurrentReportTemplate(changedTemplate);
                    }
                }
                catch (Exception ex) {
                    logger.Error(ex, $"Could not update the report template with id '{e?.NamedStorableHolder?.StorageId?.ToString() ?? "NULL"}'.");
                }
                finally {
                    ReportTemplates.Lock.ExitWriteLock();
                }
            }
            else {
                logger.Error($"Could not acquire lock to add or update report template with id '{e?.NamedStorableHolder?.StorageId?.ToString() ?? "NULL"}'..");
            }
        }

        /// <summary>
        /// Export twin of reportSettingsChanged, using ExportTemplates, saveExportOperationIds and
        /// ChangeCurrentExportTemplate.
        /// </summary>
        protected void exportSettingsChanged(SettingsUpdatedEventArgs e)
        {
            logger.Trace($"Export setting '{e?.NamedStorableHolder?.Name ?? "NULL"}' changed.");
            if (e?.NamedStorableHolder?.StorageId == null || e?.NamedStorableHolder?.StorageId == -1) {
                logger.Error($"Could not update '{e?.NamedStorableHolder?.Name ?? "NULL"}': No storage id.");
                return;
            }
            ExportSettingsBase changedTemplate = null;
            try {
                changedTemplate = (ExportSettingsBase)((dynamic)e.NamedStorableHolder.Data.Deserialize());
            }
            catch (Exception ex) {
                logger.Error(ex, "Unable to get export template from holder with id '"
                    + (e?.NamedStorableHolder?.StorageId?.ToString() ?? "NULL") + "' for update.");
                return;
            }

            if (ExportTemplates.Lock.TryEnterWriteLock(2000)) {
                try {
                    var replaceTemplate = ExportTemplates
                        .FirstOrDefault(exportTemplate => (exportTemplate.StorageId == changedTemplate.StorageId));
                    var index = ExportTemplates.IndexOf(replaceTemplate);
                    if (replaceTemplate == null) {
                        changedTemplate.SetStorage(e.NamedStorableHolder.StorageId.Value);
                        ExportTemplates.Add(changedTemplate);
                        var beSelectedAfterSave = false;
                        if (!saveExportOperationIds.TryRemove(e.OperationId, out beSelectedAfterSave)) {
                            logger.Error("Unable to get make current info for export save operation id from dictionary.");
                        }
                        else if (beSelectedAfterSave || CurrentExportTemplate == null) {
                            ChangeCurrentExportTemplate(changedTemplate);
                        }
                    }
                    else {
                        ExportTemplates[index] = changedTemplate;
                    }
                    if (replaceTemplate != null && CurrentExportTemplate == replaceTemplate) {
                        ChangeCurrentExportTemplate(changedTemplate);
                    }
                }
                catch (Exception ex) {
                    logger.Error(ex, $"Could not update the export template with id '{e?.NamedStorableHolder?.StorageId?.ToString() ?? "NULL"}'.");
                }
                finally {
                    ExportTemplates.Lock.ExitWriteLock();
                }
            }
            else {
                logger.Error($"Could not acquire lock to add or update export template with id '{e?.NamedStorableHolder?.StorageId?.ToString() ?? "NULL"}'.");
            }
        }

        /// <summary>
        /// Removes the template whose storage id matches the deserialized payload, first moving the
        /// selection if it was current. The next template is chosen among those of the same runtime
        /// type, in list order: with [A, B, C] of one type, deleting B selects C, deleting C
        /// selects B, and when the deleted one is alone in its type, the first template of the
        /// whole list is chosen.
        /// </summary>
        protected void reportSettingsChangedDelete(SettingsUpdatedEventArgs e)
        {
            logger.Trace($"Report setting '{e?.NamedStorableHolder?.Name ?? "NULL"}' was deleted.");
            if (e?.NamedStorableHolder?.StorageId == null || e?.NamedStorableHolder?.StorageId == -1) {
                logger.Error($"Could not delete '{e.NamedStorableHolder.Name}': No storage id.");
                return;
            }
            ReportSettingsBase reportFromHolder = null;
            try {
                reportFromHolder = (ReportSettingsBase)((dynamic)e.NamedStorableHolder.Data.Deserialize());
            }
            catch (Exception ex) {
                logger.Error(ex, "Unable to get report template from holder with id '"
                    + (e?.NamedStorableHolder?.StorageId?.ToString() ?? "NULL") + "' for deletion.");
                return;
            }

            // Waits up to 2000 ms; on timeout nothing is removed and the failure is logged.
            if (ReportTemplates.Lock.TryEnterWriteLock(2000)) {
                try {
                    var template = ReportTemplates.FirstOrDefault(
                        reportTemplate => (reportTemplate.StorageId == reportFromHolder.StorageId));
                    if (template != null) {
                        var templateToDeleteType = template.GetType();
                        var templateAndCount = ReportTemplates.Where(t => t.GetType().Equals(templateToDeleteType)).ToList();
                        var index = templateAndCount.IndexOf(template);
                        var count = templateAndCount.Count;
                        if (CurrentReportTemplate == template && count > 0) {
                            if (index < count - 1) {
                                ChangeCurrentReportTemplate(templateAndCount[index + 1]);
                            }
                            else if (index == count - 1 && index >= 1) {
                                ChangeCurrentReportTemplate(templateAndCount[index - 1]);
                            }
                            else {
                                ChangeCurrentReportTemplate(ReportTemplates.FirstOrDefault());
                            }
                        }
                        else if (CurrentReportTemplate == template) {
                            ChangeCurrentReportTemplate(null);
                        }
                        // Removal comes after the selection change, so the deleted template is
                        // still in the list while ChangeCurrentReportTemplate and its event
                        // handlers run.
                        ReportTemplates.Remove(template);
                    }
                }
                catch (Exception ex) {
                    logger.Error(ex, "Error deleting report template with id '"
                        + (e?.NamedStorableHolder?.StorageId?.ToString() ?? "NULL") + "'");
                }
                finally {
                    ReportTemplates.Lock.ExitWriteLock();
                }
            }
            else {
                logger.Error($"Could not acquire lock to delete report template with id '{e?.NamedStorableHolder?.StorageId?.ToString() ?? "NULL"}'..");
            }
        }

        /// <summary>
        /// Export twin of reportSettingsChangedDelete, with the same next, previous, then first
        /// rule over ExportTemplates.
        /// </summary>
        protected void exportSettingsChangedDelete(SettingsUpdatedEventArgs e)
        {
            logger.Trace($"Export setting '{e?.NamedStorableHolder?.Name ?? "NULL"}' was deleted.");
            if (e?.NamedStorableHolder?.StorageId == null || e?.NamedStorableHolder?.StorageId == -1) {
                logger.Error($"Could not delete '{e.NamedStorableHolder.Name}': No storage id.");
                return;
            }
            ExportSettingsBase exportFromHolder = null;
            try {
                exportFromHolder = (ExportSettingsBase)((dynamic)e.NamedStorableHolder.Data.Deserialize());
            }
            catch (Exception ex) {
                logger.Error(ex, "Unable to get export template from holder with id '"
                    + (e?.NamedStorableHolder?.StorageId?.ToString() ?? "NULL") + "' for deletion.");
                return;
            }
            if (ExportTemplates.Lock.TryEnterWriteLock(2000)) {
                try {
                    var template = ExportTemplates.FirstOrDefault(
                        exportTemplate => (exportTemplate.StorageId == exportFromHolder.StorageId));
                    if (template != null) {
                        var templateToDeleteType = template.GetType();
                        var templateAndCount = ExportTemplates.Where(t => t.GetType().Equals(templateToDeleteType)).ToList();
                        var index = templateAndCount.IndexOf(template);
                        var count = templateAndCount.Count;
                        if (CurrentExportTemplate == template && count > 0) {
                            if (index < count - 1) {
                                ChangeCurrentExportTemplate(templateAndCount[index + 1]);
                            }
                            else if (index == count - 1 && index >= 1) {
                                ChangeCurrentExportTemplate(templateAndCount[index - 1]);
                            }
                            else {
                                ChangeCurrentExportTemplate(ExportTemplates.FirstOrDefault());
                            }
                        }
                        else if (CurrentExportTemplate == template) {
                            ChangeCurrentExportTemplate(null);
                        }
                        ExportTemplates.Remove(template);
                    }
                }
                catch (Exception ex) {
                    logger.Error(ex, "Error deleting export template with id '"
                        + (e?.NamedStorableHolder?.StorageId?.ToString() ?? "NULL") + "'");
                }
                finally {
                    ExportTemplates.Lock.ExitWriteLock();
                }
            }
            else {
                logger.Error($"Could not acquire lock to add or update export template with id '{e?.NamedStorableHolder?.StorageId?.ToString() ?? "NULL"}'.");
            }
        }

        /// <summary>
        /// Returns a plugin's default settings for the current UI culture, the same culture
        /// UpdateDefaultTemplates uses.
        /// </summary>
        protected ReportSettingsBase getDefaultReportSettings(IReport report)
        {
            return report.GetDefaultReportSettings(LocalizationHelper.CurrentCultureInfo);
        }

        protected ExportSettingsBase getDefaultExportSettings(IExport export)
        {
            return export.GetDefaultExportSettings(LocalizationHelper.CurrentCultureInfo);
        }

        /// <summary>
        /// Re-raises the exporter's preview event as is, keeping the exporter as sender.
        /// </summary>
        protected void currentExporter_PreviewUpdated(object sender, PreviewStringUpdatedEventArgs e)
        {
            ExportPreviewUpdated?.Invoke(sender, e);
        }

        #endregion


        /// <summary>
        /// Runs on a new task, so the license callback returns at once. Only when the service is up
        /// are the defaults rebuilt and the templates reloaded; the reload clears both lists, so
        /// templates whose plugin lost its license drop out. If the service is down, nothing
        /// happens now, and the reload on reconnection refreshes the lists but not the defaults.
        /// </summary>
        private void licenseUpdated(object sender, EventArgs e)
        {
            var task = new Task(() => {
                if (mainModel.IsUp) // check for connection to report list of templates
                {
                    UpdateDefaultTemplates();
                    loadTemplates();
                }
            });
            task.Start();
        }
    }
}
