/*
 * Tests AppSettingsBase through a small subclass whose two properties persist to settings.xml in a
 * fresh temporary directory for each test. The defaults from setDefaultValues are what Reset and
 * an unreadable file fall back to.
 */
using System;
using System.IO;
using Xunit;

namespace Lanrilio.Tests
{
    public enum Mode { Off, On }

    public class SampleSettings : AppSettingsBase
    {
        int port;
        Mode mode;

        public SampleSettings(string directory) : base(directory, "settings.xml") { }

        /// <summary>
        /// Each property goes through the base set under its own name, which is also the key that
        /// Reset takes.
        /// </summary>
        public int Port { get => port; set => set(nameof(Port), ref port, value); }

        public Mode Mode { get => mode; set => set(nameof(Mode), ref mode, value); }

        protected override void setDefaultValues()
        {
            port = 8000;
            mode = Mode.Off;
        }
    }

    public class AppSettingsBaseTests : IDisposable
    {
        /// <summary>
        /// A new GUID folder for each test instance keeps tests from reading each other's file, and
        /// Dispose deletes it recursively.
        /// </summary>
        readonly string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public void Dispose() => Directory.Delete(directory, true);

        [Fact]
        public void SetValuesAreSavedAndLoadedAgain()
        {
            var settings = new SampleSettings(directory) { Port = 9000, Mode = Mode.On };

            // A second instance over the same directory sees both values, so the setters reached
            // the file without any explicit save.
            var loaded = new SampleSettings(directory);

            Assert.Equal(9000, loaded.Port);
            Assert.Equal(Mode.On, loaded.Mode);
        }

        [Fact]
        public void ResetRestoresTheDefaultAndDropsItFromTheFile()
        {
            var settings = new SampleSettings(directory) { Port = 9000 };

            settings.Reset(nameof(SampleSettings.Port));

            Assert.Equal(8000, settings.Port);
            Assert.Equal(8000, new SampleSettings(directory).Port);
        }

        [Fact]
        public void AnUnreadableFileFallsBackToDefaults()
        {
            Directory.CreateDirectory(directory);
            // Content that is not XML must not make the constructor throw, and Port comes back as
            // the default 8000.
            File.WriteAllText(Path.Combine(directory, "settings.xml"), "not xml");

            var settings = new SampleSettings(directory);

            Assert.Equal(8000, settings.Port);
        }
    }
}
