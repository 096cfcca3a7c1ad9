using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

/// <summary>
/// The single-file attachment editor and viewer, as the client sees them.
/// </summary>
[Collection("Platform")]
public class AttachmentRenderingTests(PlatformFixture fixture)
{
    [Fact]
    public async Task SingleAttachmentsAreShownWithTheirFile()
    {
        var editor = new AttachmentEditor("Договор") { Attachment = new Attachment(Guid.NewGuid(), "act.pdf") };
        var viewer = new AttachmentViewer("Скан") { Attachment = new Attachment(Guid.NewGuid(), "scan.pdf") };

        var states = PlatformFixture.States(await fixture.ShowAsync(new TestPage(editor, viewer)));

        var edit = states[PlatformFixture.ViewId(editor)]!;
        Assert.Equal("AttachmentsEdit", (string)edit["component"]!);
        Assert.Equal("Договор", (string)edit["label"]!);
        Assert.Equal(["act"], edit["files"]!.AsArray().Select(x => (string)x!["name"]!));
        Assert.Equal(1, (int)edit["maxCount"]!);
        Assert.False((bool)edit["canAdd"]!);
        var view = states[PlatformFixture.ViewId(viewer)]!;
        Assert.Equal("AttachmentsView", (string)view["component"]!);
        Assert.Equal(["scan"], view["files"]!.AsArray().Select(x => (string)x!["name"]!));
    }

    private Task<string> SendAsync(Element element, string type, string data) =>
        fixture.Platform.HandleEventAsync($$"""{"id":{{PlatformFixture.ViewId(element)}},"type":"{{type}}","data":{{data}}}""");

    private static string File(Guid id, string name) => $$"""{"id":"{{id}}","name":"{{name}}","extension":".pdf"}""";

    [Fact]
    public async Task SingleAttachmentsTakeTheClientsUploadAndClick()
    {
        var clicks = 0;
        Guid act = Guid.NewGuid(), scan = Guid.NewGuid();
        var editor = new AttachmentEditor("Договор");
        var viewer = new AttachmentViewer("Скан") { Attachment = new Attachment(scan, "scan.pdf"), SelectAttachmentDelegate = _ => clicks++ };
        await fixture.ShowAsync(new TestPage(editor, viewer));

        await SendAsync(editor, "FileUploaded", $$"""{"uploaded":{{File(act, "act")}},"files":[{{File(act, "act")}}]}""");
        await SendAsync(viewer, "FileClick", $$"""{"file":{{File(scan, "scan")}}}""");

        Assert.Equal(act, editor.Attachment!.Id);
        Assert.Equal(1, clicks);
    }

    [Fact]
    public async Task AFailedUploadIsToldUnderTheEditor()
    {
        var editor = new AttachmentEditor("Договор") { GetUploadErrorMessageDelegate = x => $"{x.FileName}: {(int)x.Response!.StatusCode!}" };
        var plain = new AttachmentEditor("Скан");
        await fixture.ShowAsync(new TestPage(editor, plain));
        var failed = $$$"""{"file":{{{File(Guid.NewGuid(), "act")}}},"response":{"content":"","statusCode":413}}""";

        var texts = new[] { await SendAsync(editor, "FileUploadFailed", failed), await SendAsync(plain, "FileUploadFailed", failed) }
            .SelectMany(x => PlatformFixture.States(System.Text.Json.Nodes.JsonNode.Parse(x)!.AsArray()).Values)
            .Select(x => (string?)x?["text"]).OfType<string>();

        Assert.Equal(["act.pdf: 413", "Не удалось загрузить файл act.pdf"], texts);
    }
}
