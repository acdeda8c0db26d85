/*
 * Runs the first-time setup validation over a local database file location and over a remote host
 * and port, comparing the returned level and, for the failing cases, the reported reason.
 */
using System;
using System.IO;
using Xunit;

namespace Lanrilio.Elemental.Cobra.Common.Tests
{
    public class FirstTimeSetupTests
    {
        static ValidationResult validate(IValidateSetting provider) => new FirstTimeSetupData(provider).Validate();

        [Fact]
        public void LocalDatabaseLocationIsChecked()
        {
            // A fresh GUID folder under the temp path is never created, so a file inside it cannot
            // be written and gives CANNOT_WRITE.
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

            Assert.Equal(ValidationLevel.OK, validate(new SQLiteSettings(null)).Level);
            Assert.Equal(ValidationLevel.OK, validate(new SQLiteSettings(Path.Combine(Path.GetTempPath(), "cobra.data"))).Level);
            Assert.Equal(new ValidationResult(ValidationLevel.ERROR, new object[] { SQLiteDatabaseSettingValidations.CANNOT_WRITE }),
                validate(new SQLiteSettings(Path.Combine(folder, "cobra.data"))));
            // A bare file name is relative, which warns rather than fails.
            Assert.Equal(new ValidationResult(ValidationLevel.WARN, new object[] { SQLiteDatabaseSettingValidations.RELATIVE_PATH }),
                validate(new SQLiteSettings("cobra.data")));
        }

        [Fact]
        public void RemoteDatabaseNeedsAHostAndAPort()
        {
            Assert.Equal(ValidationLevel.OK, validate(new RemoteDatabaseSettings("127.0.0.1", 32275)).Level);
            Assert.Equal(ValidationLevel.ERROR, validate(new RemoteDatabaseSettings("", 32275)).Level);
            // An empty host or a zero port fails on its own.
            Assert.Equal(ValidationLevel.ERROR, validate(new RemoteDatabaseSettings("localhost", 0)).Level);
        }
    }
}
