/*
 * Main window that keeps its position and size in user settings by overriding the base window's
 * placement load and save hooks. A WindowPlacement is stored as a string in IUserSettings and
 * parsed back on load.
 */
using NLog;
using System.Windows.Controls;
using System.Windows;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Windows;
using System;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.View
{
    /// <summary>
    /// Interaction logic for MasterWindow.xaml
    /// </summary>
    public partial class MasterWindow : SaveStateWindow
    {
        /// <summary>
        /// The logger instance.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Shared by both placement overrides; it stays null if the service lookup fails.
        /// </summary>
        protected IUserSettings userSettings;

        public MasterWindow()
        {
            try
            {
                // A failed lookup is only logged, so the window still builds without settings.
                userSettings = App.GetServiceInstance<IUserSettings>();
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to get user settings in master window.");
            }

            InitializeComponent();
        }

        protected override WindowPlacement loadWindowPlacement()
        {
            try
            {
                // A null settings object or an unparsable stored string ends in the catch, which
                // falls back to a default placement.
                return WindowPlacement.FromString(userSettings.WindowPlacement);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to load window placement. Using default value.");
                return new WindowPlacement();
            }
        }

        protected override void saveWindowPlacement(WindowPlacement windowPlacement)
        {
            try
            {
                // Save failures, including missing settings, are logged and ignored.
                userSettings.WindowPlacement = windowPlacement.ToString();
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to save window placement.");
            }
        }
    }
}
