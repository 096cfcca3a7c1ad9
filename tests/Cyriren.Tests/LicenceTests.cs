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
}
