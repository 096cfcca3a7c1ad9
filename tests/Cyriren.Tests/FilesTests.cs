using System.Text.Json.Nodes;
using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

/// <summary>
/// Attachments, documents and files, as an application uses them.
/// </summary>
[Collection("Platform")]
public class FilesTests(PlatformFixture fixture)
{
    private Task<string> SendAsync(Element element, string type, string data) =>
        fixture.Platform.HandleEventAsync($$"""{"id":{{PlatformFixture.ViewId(element)}},"type":"{{type}}","data":{{data}}}""");

    private static string File(Guid id, string name) => $$"""{"id":"{{id}}","name":"{{name}}","extension":".pdf"}""";

    private async Task<Dictionary<int, JsonObject?>> StatesAsync(Task<string> messages) =>
        PlatformFixture.States(JsonNode.Parse(await messages)!.AsArray());

    [Fact]
    public async Task FilesAreAttachedViewedAndDeleted()
    {
        SelectedAttachment? selected = null;
        var editor = new AttachmentsEditor("Файлы");
        editor.UseOnlineStorage("files");
        var single = new AttachmentEditor("Договор");
        var viewer = new AttachmentsViewer("Просмотр") { SelectAttachmentDelegate = x => selected = x };
        var shown = PlatformFixture.States(await fixture.ShowAsync(new TestPage(editor, single, viewer)));
        var empty = PlatformFixture.ViewId(viewer.EmptyContent);
        Guid scan = Guid.NewGuid(), act = Guid.NewGuid();

        await SendAsync(editor, "FileUploaded", $$"""{"uploaded":{{File(act, "act")}},"files":[{{File(scan, "scan")}},{{File(act, "act")}}]}""");
        await fixture.RunAsync(() => viewer.Attachments = editor.Attachments);
        var viewed = await StatesAsync(fixture.Platform.TakeUpdatesAsync());
        await SendAsync(viewer, "FileClick", $$"""{"file":{{File(act, "act")}}}""");
        var removed = await StatesAsync(SendAsync(editor, "FileRemoved", $$"""{"removed":{{File(scan, "scan")}},"files":[{{File(act, "act")}}]}"""));
        await fixture.RunAsync(() => single.Attachment = selected!.Attachment);

        int Id(Element element) => PlatformFixture.ViewId(element);
        Assert.Equal("files/upload", (string)shown[Id(editor)]!["transfer"]!["uploadUrl"]!);
        Assert.Equal(2, viewed[Id(viewer)]!["files"]!.AsArray().Count);
        Assert.Null(viewed[empty]);
        Assert.Equal("act.pdf", selected!.Attachment.FileName);
        Assert.Equal(["act"], removed[Id(editor)]!["files"]!.AsArray().Select(x => (string)x!["name"]!));
        Assert.Equal([act], ((IReadOnlyList<Attachment>)single.Value).Select(x => x.Id));
    }
}
