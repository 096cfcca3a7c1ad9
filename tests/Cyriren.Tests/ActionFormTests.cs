using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

sealed class RenameForm : ActionForm
{
    public RenameForm(Action<string> rename)
    {
        Title = "Переименовать";
        Content.Add(Name);
        FooterActionPanel.Buttons.Add(Apply);
        Apply.ActionDelegate = () => { rename(Name.Text); Close(); };
    }

    public TextInput Name { get; } = new("Название");

    public Button Apply { get; } = new("Применить");
}

[Collection("Platform")]
public class ActionFormTests(PlatformFixture fixture)
{
    [Fact]
    public async Task AnActionFormOpensFromItsButtonInThePageHeaderAndClosesAfterItsAction()
    {
        var renamed = new List<string>();
        var form = new RenameForm(renamed.Add);
        var button = new ShowActionFormButton("Переименовать") { CreateActionFormDelegate = () => form };
        var page = new TestPage();
        page.HeaderActionPanel.Buttons.Add(button);
        await fixture.ShowAsync(page);

        var opened = PlatformFixture.States(await fixture.ClickAsync(PlatformFixture.ViewId(button)));
        var header = opened[PlatformFixture.ViewId(page.PageHeader)]!;
        var formId = PlatformFixture.ViewId(form);
        await fixture.Platform.HandleEventAsync($$"""{"id":{{PlatformFixture.ViewId(form.Name)}},"type":"Change","data":"Покупки"}""");
        var closed = PlatformFixture.States(await fixture.ClickAsync(PlatformFixture.ViewId(form.Apply)));

        Assert.Contains(formId, header["content"]!.AsArray().Select(x => (int)x!));
        Assert.Equal(["Покупки"], renamed);
        Assert.Null(page.PageHeader.ActionFormPanel);
        Assert.Null(closed[formId]);
    }

    [Fact]
    public async Task AnActionButtonOfAPanelOpensItsActionFormOnItsPage()
    {
        var form = new RenameForm(_ => { });
        var button = new ActionButton("Переименовать") { CreateActionFormDelegate = () => form };
        var page = new TestPage();
        page.FooterActionPanel.Buttons.Add(button);
        await fixture.ShowAsync(page);

        await fixture.ClickAsync(PlatformFixture.ViewId(button));

        Assert.Same(form, page.PageHeader.ActionFormPanel?.Form);
        Assert.True(form.IsOpened);
    }
}
