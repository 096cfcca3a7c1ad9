using System.Text.Json.Nodes;
using Cyriren.Presentation.Elements;
using Cyriren.Security;
using Xunit;

namespace Cyriren.Tests;

[Collection("Platform")]
public class LogonTests(PlatformFixture fixture)
{
    [Fact]
    public async Task TheLogonPageTakesTheLoginAndPasswordAndClosesWithTheUser()
    {
        var (login, password) = (new TextInput("Логин"), new PasswordInput("Пароль"));
        var page = new LogonPage("Вход");
        var submit = new Button("Войти")
        {
            ActionDelegate = () =>
            {
                if (password.Text == "secret")
                {
                    page.User = new SecurityUser(login.Text, "Иван Петров");
                    page.Close();
                }
            }
        };
        page.Content.Add(login);
        page.Content.Add(password);
        page.FooterActionPanel.Buttons.Add(submit);
        var root = fixture.Application.Content;
        await fixture.TakeUpdatesAsync();
        var closed = await fixture.RunAsync(() => fixture.Application.ShowUntilClosedAsync(page));
        var shown = PlatformFixture.States(await fixture.TakeUpdatesAsync());
        var id = PlatformFixture.ViewId(page);
        var state = shown[id]!;

        await fixture.Platform.HandleEventAsync($$"""{"id":{{PlatformFixture.ViewId(login)}},"type":"Change","data":"ivan"}""");
        await fixture.Platform.HandleEventAsync($$"""{"id":{{PlatformFixture.ViewId(password)}},"type":"Change","data":"secret"}""");
        await fixture.ClickAsync(PlatformFixture.ViewId(submit));

        await closed.WaitAsync(TimeSpan.FromSeconds(5));
        await fixture.RunAsync(() => fixture.Application.Content = root);
        Assert.Equal([id], shown[0]!["content"]!.AsArray().Select(x => (int)x!));
        Assert.Equal("PaperWithImageLayout", (string)state["component"]!);
        Assert.Equal(4, state["content"]!.AsArray().Count);
        Assert.Equal("ivan", page.User.Login);
        Assert.False(page.IsOpened);
    }
}
