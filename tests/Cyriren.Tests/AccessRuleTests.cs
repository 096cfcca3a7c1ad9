using System.ComponentModel;
using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

[Collection("Platform")]
public class AccessRuleTests(PlatformFixture fixture)
{
    /// <summary>
    /// A rule the test grants: until then the element is denied.
    /// </summary>
    sealed class SwitchRule : IAccessRule, INotifyPropertyChanged
    {
        public object Subject => null!;
        public string Action => "Edit";
        public IReadOnlyList<string> Roles => [];
        public bool IsGranted { get; private set; }
        public event PropertyChangedEventHandler? PropertyChanged;

        public void Grant()
        {
            IsGranted = true;
            PropertyChanged?.Invoke(this, new(nameof(IsGranted)));
        }
    }

    [Fact]
    public async Task AnElementIsHiddenWhileItsRuleDeniesAndShownWhenTheSecurityContextGrants()
    {
        var (byRole, byAction, denied) = (new Label("Администрирование"), new Label("Правка"), new Label("Удаление"));
        var rule = new SwitchRule();
        byRole.VisibleIfInRole("admin");
        byAction.VisibleIfActionGranted("Edit", () => byAction);
        denied.AccessRule = rule;
        var shown = PlatformFixture.States(await fixture.ShowAsync(new TestPage(byRole, byAction, denied)));

        await fixture.RunAsync(rule.Grant);
        var granted = PlatformFixture.States(await fixture.TakeUpdatesAsync());

        Assert.True(shown.ContainsKey(PlatformFixture.ViewId(byRole)));
        Assert.True(shown.ContainsKey(PlatformFixture.ViewId(byAction)));
        Assert.False(shown.ContainsKey(PlatformFixture.ViewId(denied)));
        Assert.Equal("Удаление", (string)granted[PlatformFixture.ViewId(denied)]!["text"]!);
    }
}
