using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;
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

    [Fact]
    public async Task HittingACalendarDaySelectsIt()
    {
        var year = DateTime.Now.Year;
        var calendar = new CalendarNavigationControl(year);
        await fixture.ShowAsync(new TestPage(calendar));

        var selected = await fixture.RunAsync(() =>
        {
            var day = calendar.DayButtons.Single(x => x.Date == new DateTime(year, 3, 5));
            ((IInteractive)day).Hit();
            return (calendar.SelectedDate, day.Selected);
        });

        Assert.Equal(new DateTime(year, 3, 5), selected.SelectedDate);
        Assert.True(selected.Selected);
    }
}
