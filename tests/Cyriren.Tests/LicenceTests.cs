using Cyriren.Presentation.Services;
using Xunit;

namespace Cyriren.Tests;

public class LicenceTests
{
    [Fact]
    public void AnAssemblyWithoutLicenceIsServedOnLocalHostsOnly()
    {
        Assert.Equal(new[] { "localhost", "127.0.0.1" }, Checker.GetDomains(typeof(Checker).Assembly));
    }

    [Fact]
    public void ALicenceThatDoesNotVerifyNeverAddsItsDomains()
    {
        // With no certificate key the loader throws; either way example.org must not come back.
        string[] domains = [];
        Record.Exception(() => domains = Checker.GetDomains(typeof(LicenceTests).Assembly));

        Assert.DoesNotContain("example.org", domains);
    }
}
