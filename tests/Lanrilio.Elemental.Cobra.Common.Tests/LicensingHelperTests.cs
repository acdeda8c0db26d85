/*
 * Drives the static LicensingHelper through a missing licence and an unverifiable one and checks
 * that every tier flag stays off. Because the helper's state carries over between calls, the
 * second test first resets it with a null licence before trying its own.
 */
using System;
using System.Collections.Generic;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Licensing;
using Xunit;

namespace Lanrilio.Elemental.Cobra.Common.Tests
{
    /// <summary>
    /// LicensingHelper is one static instance, so these run in one class, one after another.
    /// </summary>
    public class LicensingHelperTests
    {
        /// <summary>
        /// Checks all four tiers and the any-licence flag together, since each test expects them
        /// all off.
        /// </summary>
        static void assertEveryTierOff()
        {
            Assert.False(LicensingHelper.HasBasicLicense);
            Assert.False(LicensingHelper.HasProfessionalLicense);
            Assert.False(LicensingHelper.HasEnterpriseLicense);
            Assert.False(LicensingHelper.HasLanrilioUltimateLicense);
            Assert.False(LicensingHelper.HasAnyLicense);
        }

        [Fact]
        public void NoLicenseLeavesEveryTierOff()
        {
            var statuses = new List<LicenseUpdateStatus>();
            // Collects each status raised by LicenseUpdated so the test can assert that exactly
            // one event carried DATE_TAMPERED.
            Licensing.LicenseUpdatedEventHandler handler = (s, e) => statuses.Add(e.LicenseUpdateStatus);
            LicensingHelper.LicenseUpdated += handler;
            try
            {
                LicensingHelper.UpdateLicense(null, LicenseUpdateStatus.DATE_TAMPERED);
            }
            finally
            {
                // Removed in finally so the handler does not outlive the test on the static event.
                LicensingHelper.LicenseUpdated -= handler;
            }

            assertEveryTierOff();
            Assert.False(LicensingHelper.IsValid);
            Assert.True(LicensingHelper.HasBeenTampered);
            Assert.Equal(string.Empty, LicensingHelper.CustomerNameToDisplay);
            Assert.Equal(LicenseUpdateStatus.DATE_TAMPERED, Assert.Single(statuses));
        }

        [Fact]
        public void UnverifiableLicenseIsRefusedWithEveryTierOff()
        {
            LicensingHelper.UpdateLicense(null);
            var license = new License
            {
                Product = "Cobra",
                Level = "Ultimate",
                CustomerName = "ACME",
                DateOfIssue = DateTime.Now.AddDays(-1),
                Expiration = DateTime.Now.AddYears(1),
                Signature = Convert.ToBase64String(new byte[256]),
            };

            // The public key is not shipped, so the signature cannot be checked and the update fails.
            Assert.ThrowsAny<Exception>(() => LicensingHelper.UpdateLicense(license, LicenseUpdateStatus.OK));

            assertEveryTierOff();
            // After the refused update, reading IsValid throws rather than returning false.
            Assert.ThrowsAny<Exception>(() => LicensingHelper.IsValid);
        }
    }
}
