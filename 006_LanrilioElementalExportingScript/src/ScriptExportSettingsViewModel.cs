using System;
using System.Windows;
using System.Windows.Controls;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Exporting;
using Lanrilio.Elemental.Exporting.ScriptExport.Properties;
using Lanrilio.Elemental.Extentions;
using Lanrilio.Extentions;
using Lanrilio.Localization;
using GalaSoft.MvvmLight;

namespace Lanrilio.Elemental.Exporting.ScriptExport
{
    /// <summary>
    /// The script export settings visualisation for the export wizard.
    /// </summary>
    public class ScriptExportSettingsViewModel : ViewModelBase
    {
        #region constructors

        /// <summary>
        /// Initialize a new instance of the ScriptExportSettingsViewModel class
        /// </summary>
        public ScriptExportSettingsViewModel(ScriptExportSettings settings)
        {
            // Edits go straight to the shared settings object, not a copy, so changes take effect
            // without a save step.
            this.settings = settings;
            // The handler is never removed, so the localization resources keep this view model
            // alive.
            LocalizationHelper.GetLocalizedResources<Local>().AddLanguageChangedHandler(localizedResources_LanguageChanged);
        } 
        #endregion

        #region properties
        /// <summary>
        /// Gets the localized resources
        /// </summary>
        public LocalizedResources LocalizedResources => LocalizationHelper.GetLocalizedResources<Local>();

        /// <summary>
        /// Gets or sets the data format.
        /// </summary>
        /// <value>
        /// The data format.
        /// </value>
        public string DataFormat
        {
            get => settings.DataFormat;
            // Unlike the script properties, this setter also raises PropertyChanged before
            // notifying the settings.
            set => @set(() =>
                {
                    settings.DataFormat = value;
                }, nameof(DataFormat));
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use user data script].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use user data script]; otherwise, <c>false</c>.
        /// </value>
        public bool UseUserDataScript
        {
            get => settings.UseUserDataScript;
            set
            {
                settings.UseUserDataScript = value;
                // Notifying the settings lets the preview regenerate; no PropertyChanged is raised
                // for this property.
                settings.NotifyUpdated();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use reading script].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use reading script]; otherwise, <c>false</c>.
        /// </value>
        public bool UseReadingScript
        {
            get => settings.UseReadingScript;
            set
            {
                settings.UseReadingScript = value;
                // Same as above: the preview is refreshed, but bound views get no change
                // notification.
                settings.NotifyUpdated();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use result script].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use result script]; otherwise, <c>false</c>.
        /// </value>
        public bool UseResultScript
        {
            get => settings.UseResultScript;
            set
            {
                settings.UseResultScript = value;
                // Same as above: the preview is refreshed, but bound views get no change
                // notification.
                settings.NotifyUpdated();
            }
        }
        /// <summary>
        /// Gets or sets the user data script.
        /// </summary>
        /// <value>
        /// The user data script.
        /// </value>
        public string UserDataScript
        {
            get => settings.UserDataScript;
            set
            {
                settings.UserDataScript = value;
                // Every keystroke bound here notifies the settings, which can start a new preview
                // each time.
                settings.NotifyUpdated();
            }
        }
        /// <summary>
        /// Gets or sets the reading script.
        /// </summary>
        /// <value>
        /// The reading script.
        /// </value>
        public string ReadingScript
        {
            get => settings.ReadingScript;
            set
            {
                settings.ReadingScript = value;
                // Every keystroke bound here notifies the settings, which can start a new preview
                // each time.
                settings.NotifyUpdated();
            }
        }
        /// <summary>
        /// Gets or sets the result script.
        /// </summary>
        /// <value>
        /// The result script.
        /// </value>
        public string ResultScript
        {
            get => settings.ResultScript;
            set
            {
                settings.ResultScript = value;
                // Every keystroke bound here notifies the settings, which can start a new preview
                // each time.
                settings.NotifyUpdated();
            }
        }

        /// <summary>
        /// Lists result tokens followed directly by the reading tokens, because result lines are
        /// filled again with the reading in a second pass; no separator is put between the two
        /// lists.
        /// </summary>
        public string ResultTokens
        {
            get => "{" + ResultDescriptionTokens.AllTokens.ConcatAsString("}, {") + "}" + ReadingTokens;
        }

        /// <summary>
        /// Lists user data tokens plus the reading tokens, matching the two-pass fill used in
        /// script generation.
        /// </summary>
        public string UserDataEntryTokens
        {
            get => "{" + UserDataEntryDescriptionTokens.AllTokens.ConcatAsString("}, {") + "}" + ReadingTokens;
        }

        public string ReadingTokens
        {
            // Formats tokens as "{a}, {b}", the syntax the templates expect.
            get => "{" + ReadingDescriptionTokens.AllTokens.ConcatAsString("}, {") + "}";
        }

        #endregion

        #region methods
        
        /// <summary>
        /// Runs an specified action and trigger changed for the given properties.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="properties">The properties.</param>
        protected void @set(Action action, params string[] properties)
        {
            action();
            // Change notifications are raised before the settings are notified, so bindings
            // refresh before the preview restarts.
            properties.For((property, _) => RaisePropertyChanged(property));
            settings.NotifyUpdated();
        } 
        #endregion

        #region eventhandling

        protected void localizedResources_LanguageChanged(object sender, LanguageChangedEventArgs e)
        {
            // Rebinds every localized label in the view when the language switches.
            RaisePropertyChanged(nameof(LocalizedResources));
        }
        #endregion

        #region member variables
        /// <summary>
        /// The export settings being observed.
        /// </summary>
        protected ScriptExportSettings settings;
        #endregion
    }
}
