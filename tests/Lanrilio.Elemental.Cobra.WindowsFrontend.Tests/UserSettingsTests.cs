using System;
using System.IO;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Model;
using Xunit;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Tests
{
    /// <summary>
    /// The user's settings (App registers UserSettings on the user storage path) outlive the program.
    /// </summary>
    public class UserSettingsTests
    {
        [Fact]
        public void SettingsAreKeptInTheUserStoragePath()
        {
            var directory = Path.Combine(Path.GetTempPath(), "cobra-ui-" + Guid.NewGuid().ToString("N"));
            try
            {
                var settings = new UserSettings(directory);
                // App turns Trace logging off unless the level is exactly "Trace".
                Assert.Equal("Warn", settings.SelectedLogLevel);
                Assert.Equal(string.Empty, settings.WindowPlacement);

                settings.SelectedLogLevel = "Trace";
                settings.WindowPlacement = "44;0;1;-1;-1;-1;-1;10;20;810;620";
                settings.KeepServiceRunning = true;

                var reopened = new UserSettings(directory);
                Assert.Equal("Trace", reopened.SelectedLogLevel);
                Assert.Equal("44;0;1;-1;-1;-1;-1;10;20;810;620", reopened.WindowPlacement);
                Assert.True(reopened.KeepServiceRunning);
            }
            finally
            {
                if (Directory.Exists(directory))
                    Directory.Delete(directory, true);
            }
        }
    }
}
