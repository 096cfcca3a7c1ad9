using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

[Collection("Platform")]
public class RegistrationTests(PlatformFixture fixture)
{
    [Fact]
    public async Task ClickingAnImageRunsItsAction()
    {
        var clicked = false;
        var image = new Image { ActionDelegate = () => clicked = true };
        await fixture.ShowAsync(new TestPage(image));

        await fixture.ClickAsync(PlatformFixture.ViewId(image));

        Assert.True(clicked);
    }
}
