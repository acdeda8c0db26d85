using System;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Licensing;
using Xunit;
using Xunit.Abstractions;

namespace Lanrilio.Elemental.Cobra.Common.Tests
{
    public class Probe
    {
        readonly ITestOutputHelper o;
        public Probe(ITestOutputHelper o) { this.o = o; }
        [Fact]
        public void P()
        {
            var l = new License { Product = "Cobra", Level = "Ultimate", CustomerName = "ACME", DateOfIssue = DateTime.Now.AddDays(-1), Expiration = DateTime.Now.AddYears(1), Signature = Convert.ToBase64String(new byte[256]) };
            try { LicensingHelper.UpdateLicense(l); o.WriteLine("no throw"); } catch (Exception e) { o.WriteLine("threw " + e.GetType() + " " + e.Message); }
            o.WriteLine($"{LicensingHelper.HasAnyLicense} {LicensingHelper.HasBasicLicense} {LicensingHelper.HasLanrilioUltimateLicense}");
            try { o.WriteLine("valid " + LicensingHelper.IsValid); } catch (Exception e) { o.WriteLine("IsValid threw " + e.GetType()); }
        }
    }
}
