/*
 * Exercises License by saving a sample licence to a string and reading it back. It then checks
 * Validate against a mismatched product, level or feature, against expiry, and against a signature
 * that cannot be verified.
 */
using System;
using Xunit;

namespace Lanrilio.Licensing.Tests
{
    public class LicenseTests
    {
        /// <summary>
        /// Builds a fresh licence for each test, with one feature and no expiration, so tests can
        /// change it freely.
        /// </summary>
        static License sample() => new License
        {
            Product = "Cobra",
            CustomerName = "Customer",
            CustomerId = "7",
            DateOfIssue = new DateTime(2020, 3, 5),
            Level = "Pro",
            Features = new[] { new Feature("a", "b") },
            Signature = Convert.ToBase64String(new byte[] { 1, 2, 3 }),
        };

        [Fact]
        public void XmlRoundTripKeepsTheSignedText()
        {
            var license = sample();
            license.Expiration = new DateTime(2030, 1, 2);

            var read = License.ReadFromString(license.SaveToString());

            // The expected text writes 2020-03-05 as 20200305 and 2030-01-02 as 20300102, joins
            // fields with semicolons and ends with one.
            Assert.Equal("Cobra;Customer;7;20200305;Pro;1;" + new Feature("a", "b") + ";20300102;", read.ToString());
            Assert.Equal(license.Signature, read.Signature);
            Assert.Equal(DateTimeKind.Utc, read.DateOfIssue.Kind);
        }

        [Fact]
        public void ValidateRefusesAnotherProductOrLevelOrAnExpiredLicence()
        {
            var license = sample();
            // These mismatches return LICENCE_FAIL instead of throwing as the matching call below
            // does, so product and level are compared before the signature is checked.
            Assert.Equal(Status.LICENCE_FAIL, license.Validate("Other", "Pro"));
            Assert.Equal(Status.LICENCE_FAIL, license.Validate("Cobra", "Basic"));
            Assert.Equal(Status.LICENCE_FAIL, license.Validate("Cobra", "a", "c"));

            license.Expiration = DateTime.Now.AddDays(-1);
            // Expiry is also reported without a throw, even though the signature still cannot be
            // verified.
            Assert.Equal(Status.LICENCE_EXPIRED, license.Validate("Cobra", "Pro"));
        }

        [Fact]
        public void ASignatureThatCannotBeVerifiedIsNeverAccepted()
        {
            var license = sample();

            // No public key ships with the product, so no signature verifies.
            Assert.ThrowsAny<Exception>(() => license.Validate("Cobra", "Pro"));
            Assert.ThrowsAny<Exception>(() => license.ValidSignature);
        }
    }
}
