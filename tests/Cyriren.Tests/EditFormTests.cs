using System.Text.Json.Nodes;
using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

sealed class NoteForm : EditFormPage
{
    public NoteForm(EditMode editMode)
    {
        Title = "Заметка";
        EditMode = editMode;
    }

    [Required("Укажите название")]
    public TextInput Name { get; } = new("Название");

    public override void UpdateModel() => Model = Name.Text;
}

[Collection("Platform")]
public class EditFormTests(PlatformFixture fixture)
{
    private Task<JsonArray> TypeAsync(Element input, string text) =>
        fixture.Platform.HandleEventAsync($$"""{"id":{{PlatformFixture.ViewId(input)}},"type":"Change","data":"{{text}}"}""")
            .ContinueWith(x => JsonNode.Parse(x.Result)!.AsArray());

    [Fact]
    public async Task AnEmptyRequiredFieldIsRefusedWithItsMessageAndAValidFormIsSaved()
    {
        var saved = new List<object>();
        var form = new NoteForm(EditMode.Create);
        form.SaveDelegate = () => { saved.Add(form.Model); return Task.CompletedTask; };
        var shown = await fixture.ShowAsync(form);

        var refused = await fixture.ClickAsync(PlatformFixture.ViewId(form.SaveButton));
        var openAfterRefusal = form.IsOpened;
        await TypeAsync(form.Name, "Купить хлеб");
        await fixture.ClickAsync(PlatformFixture.ViewId(form.SaveButton));

        Assert.True(openAfterRefusal);
        Assert.Contains(PlatformFixture.States([.. shown.Concat(refused).Select(x => x!.DeepClone())]).Values, x => (string?)x?["text"] == "Укажите название");
        Assert.Equal(["Купить хлеб"], saved);
        Assert.Equal(EditFormCompletionState.Commited, form.CompletionState);
        Assert.False(form.IsOpened);
    }

    [Fact]
    public async Task AFailedSaveShowsItsErrorInTheActionsPanelUntilTheNextAction()
    {
        var form = new NoteForm(EditMode.Create) { SaveDelegate = () => throw new CyrirenException("Нет связи") };
        var check = new Button("Проверить") { ActionDelegate = () => { } };
        form.FooterActionPanel.Buttons.Add(check);
        await fixture.ShowAsync(form);
        await TypeAsync(form.Name, "Купить хлеб");
        var panel = PlatformFixture.ViewId(form.FooterActionPanel);

        var failed = PlatformFixture.States(await fixture.ClickAsync(PlatformFixture.ViewId(form.SaveButton)));
        var cleared = PlatformFixture.States(await fixture.ClickAsync(PlatformFixture.ViewId(check)));

        Assert.True(form.IsOpened);
        Assert.Contains(failed[panel]!["content"]!.AsArray(), x => (string?)failed.GetValueOrDefault((int)x!)?["text"] == "Нет связи");
        Assert.Equal(failed[panel]!["content"]!.AsArray().Count - 1, cleared[panel]!["content"]!.AsArray().Count);
    }

    [Fact]
    public async Task AnExistingModelIsDeletedAndACancelledFormClosesAsCancelled()
    {
        var deleted = new List<object>();
        var (edited, cancelled) = (new NoteForm(EditMode.Update) { Model = "Старая" }, new NoteForm(EditMode.Update));
        edited.DeleteDelegate = () => { deleted.Add(edited.Model); return Task.CompletedTask; };
        await fixture.ShowAsync(edited);
        await fixture.ShowAsync(cancelled);

        await fixture.ClickAsync(PlatformFixture.ViewId(edited.DeleteButton));
        await fixture.ClickAsync(PlatformFixture.ViewId(cancelled.CancelButton));

        Assert.Equal(["Старая"], deleted);
        Assert.Equal(EditFormCompletionState.Deleted, edited.CompletionState);
        Assert.Equal(EditFormCompletionState.Cancelled, cancelled.CompletionState);
        Assert.False(edited.IsOpened || cancelled.IsOpened);
    }
}
