using System;
using System.Globalization;
using System.Windows;
using Lanrilio.Elemental.Materials;
using Lanrilio.Licensing;

namespace Lanrilio.Elemental.Exporting
{
    /// <summary>
    /// Flags, so an exporter may report several actions, for example GET_DATA | GET_PREVIEW_STRING
    /// = 5.
    /// </summary>
    [Flags]
    public enum ExporterActions
    {
        GET_DATA = 1 << 0,
        EXECUTE_ACTION = 1 << 1,
        GET_PREVIEW_STRING = 1 << 2
    }

    /// <summary>
    /// Contract for one export plugin: its types, licensing, default settings and settings UI.
    /// </summary>
    public interface IExport
    {
        String Name { get; }


        Type ExporterType { get; }

        Type ExportSettingsType { get; }

        /// <summary>
        /// Returns all features related to this export.
        /// </summary>
        Feature[] Features { get; }

        bool IsLicensed { get; }

        IExporter CreateExporter ();

        /// <summary>
        /// Returns a settings object with defined default values for property initialization.
        /// </summary>
        ExportSettingsBase GetDefaultExportSettings (CultureInfo cultureInfo);

        /// <summary>
        /// Returns the resource dictionary for the setting UI
        /// </summary>
        /// <returns>ResourceDictionary</returns>
        ResourceDictionary GetSettingsView ();
        /// <summary>
        /// Returns the view model for the setting UI
        /// </summary>
        /// <param name="exportSettings">Export settings</param>
        /// <returns>Object</returns>
        object GetSettingsViewModel (ExportSettingsBase exportSettings);
    }

    /// <summary>
    /// Produces output for readings; AvailableActions tells callers which of the three operations
    /// apply.
    /// </summary>
    public interface IExporter
    {
        event PreviewStringUpdatedHandler? PreviewUpdated;
        ExporterActions AvailableActions { get; }

        byte[] GetData (ExportSettingsBase settings, Generalized.Reading[] readings);

        /// <summary>
        /// Should throw exceptions if there's a problem with the export
        /// e.g. IOException.
        /// </summary>
        void ExecuteAction (ExportSettingsBase settings, Generalized.Reading[] readings);

        /// <summary>
        /// Returns a Guid at once; the text follows later through PreviewUpdated with the same
        /// Guid.
        /// </summary>
        Guid StartGetPreviewString (ExportSettingsBase settings, Generalized.Reading[] readings);

        void SetFactoryMaterialLibraries (NotifyingList<MaterialLibrary> factoryMaterialLibraries);

        /// <summary>
        /// Supplies a callback that gives a reading's device name, or null when none is known.
        /// </summary>
        void BindDeviceNames (Func<Generalized.Reading, String?> getDeviceName);
    }

    public delegate void PreviewStringUpdatedHandler (Object sender, PreviewStringUpdatedEventArgs e);
}
