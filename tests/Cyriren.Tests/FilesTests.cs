using System.Collections;
using System.Text.Json.Nodes;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Services;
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

    [Fact]
    public async Task AFileIsUploadedDownloadedAndDeletedThroughTheApplicationsStore()
    {
        var store = new Store();
        SelectedAttachment? selected = null;
        var editor = new AttachmentsEditor("Документы") { SelectAttachmentDelegate = x => selected = x };
        editor.UseOnlineStorage("docs");
        await fixture.ShowAsync(new TestPage(editor));
        var bytes = "акт №1"u8.ToArray();

        var (refused, downloaded) = await PlatformFixture.WithServicesAsync(async () =>
        {
            var refused = await fixture.Platform.UploadFileAsync("скан.pdf", new MemoryStream(new byte[store.FileSizeLimit + 1]));
            var id = (await fixture.Platform.UploadFileAsync("акт.pdf", new MemoryStream(bytes)))!.Value;
            await SendAsync(editor, "FileUploaded", $$"""{"uploaded":{{File(id, "акт")}},"files":[{{File(id, "акт")}}]}""");
            await SendAsync(editor, "FileClick", $$"""{"file":{{File(id, "акт")}}}""");
            var downloaded = await fixture.Platform.DownloadFileAsync(selected!.Attachment.Id);
            await fixture.Platform.DeleteFileAsync(id);
            return (refused, downloaded);
        }, store);

        Assert.Null(refused);
        Assert.Equal(bytes, downloaded);
        Assert.Empty(store.Files);
    }

    /// <summary>
    /// The tiles of the panel's pages, once the panel has added them on the main thread's next turns.
    /// </summary>
    private async Task<List<DocumentPageElement>> TilesAsync(DocumentPanel panel, int count)
    {
        for (var i = 0; i < 100 && await fixture.RunAsync(() => panel.PagesCollectionView.Items.Count) != count; i++)
            await Task.Delay(20);
        return panel.PagesCollectionView.Items.Cast<DocumentProcessorPageItem>().Select(x => x.Content).ToList();
    }

    private async Task<T> OpenAsync<T>(Func<Task> open) where T : DocumentProcessorPage
    {
        await await fixture.RunAsync(open);
        return (T)fixture.Application.ModalPage;
    }

    private Task ClickAsync(Element button) => fixture.ClickAsync(PlatformFixture.ViewId(button));

    [Fact]
    public async Task DocumentsAreModifiedWithUndoAndRedoAndMerged()
    {
        var saved = new List<string>();
        Task Save(byte[] bytes) { saved.Add(System.Text.Encoding.UTF8.GetString(bytes)); return Task.CompletedTask; }

        var modifier = await OpenAsync<DocumentModifierPage>(() => DocumentProcessor.Modify(x =>
        {
            x.Document = x.LoadDocumentFromBuffer("a\nb\nc"u8.ToArray(), "scan.txt");
            x.SaveDelegate = Save;
        }));
        var tile = (await TilesAsync(modifier.Panel1, 3))[1];
        await ClickAsync(tile.Image);
        await ClickAsync(tile.RotateLeftButton);
        await ClickAsync(tile.RemoveButton);
        await ClickAsync(modifier.ToolBar.UndoButton);
        await ClickAsync(modifier.ToolBar.UndoButton);
        await ClickAsync(modifier.ToolBar.RedoButton);
        await ClickAsync(modifier.ToolBar.SaveButton);

        var merger = await OpenAsync<DocumentMergerPage>(() => DocumentProcessor.Merge(x =>
        {
            x.Document = x.LoadDocumentFromBuffer("a\nb"u8.ToArray(), "first.txt");
            x.SecondDocument = x.LoadDocumentFromBuffer("x\ny"u8.ToArray(), "second.txt");
            x.SaveDelegate = Save;
        }));
        var target = (await TilesAsync(merger.Panel1, 2))[0];
        var source = (await TilesAsync(merger.Panel2, 2))[1];
        await ClickAsync(target.Image);
        await ClickAsync(target.StartMergeAfterButton);
        await ClickAsync(source.Image);
        // The selection reaches the merge button on the main thread's next turns.
        for (var i = 0; i < 100 && await fixture.RunAsync(() => target.BottomMergeButton.CompleteMergeButton.NumberOfPagesToInsert) != 1; i++)
            await Task.Delay(20);
        await ClickAsync(target.BottomMergeButton.CompleteMergeButton);
        await ClickAsync(merger.ToolBar.SaveButton);

        // The stand-in saves a turned page's line after its turn in degrees.
        Assert.Equal(["a\n270\tb\nc", "a\ny\nb"], saved);
        Assert.Null(fixture.Application.ModalPage);
    }

    private sealed class Store : IFileStorageService
    {
        public Dictionary<Guid, byte[]> Files { get; } = [];
        public long FileSizeLimit => 1 << 20;
        public Task<Guid> Upload(string fileName, byte[] bytes) { var id = Guid.NewGuid(); Files[id] = bytes; return Task.FromResult(id); }
        public Task<byte[]> Download(Guid fileId) => Task.FromResult(Files[fileId]);
        public Task Delete(Guid fileId) => Task.FromResult(Files.Remove(fileId));
    }

    private sealed class Disk : IFileSystemService
    {
        public List<string> Opened { get; } = [];
        public Task<string> ShowOpenFileDialog(string defaultPath, string defaultFileName, MimeType mimeTypes) => throw new NotSupportedException();
        public Task<string> ShowSaveFileDialog(string defaultPath, string defaultFileName, MimeType mimeTypes) => throw new NotSupportedException();
        public Task WriteFile(string filePath, byte[] buffer) => throw new NotSupportedException();
        public Task<byte[]> ReadFile(string filePath) => throw new NotSupportedException();
        public Task OpenFileInExternalProcess(string filePath) { Opened.Add(filePath); return Task.CompletedTask; }
    }

    [Fact]
    public async Task AStoredFileIsPreviewedAndALocalFileOpenedThroughTheirServices()
    {
        var store = new Store();
        var disk = new Disk();
        var id = await store.Upload("act.txt", "x\ny\nz"u8.ToArray());
        var viewer = new AttachmentsViewer("Акты") { Attachments = [new Attachment(id, "act.txt")], SelectAttachmentDelegate = x => x.ShowPreviewPage("Акт") };
        await fixture.ShowAsync(new TestPage(viewer));

        var (preview, clicked) = await PlatformFixture.WithServicesAsync(async () =>
        {
            var clicked = JsonNode.Parse(await SendAsync(viewer, "FileClick", $$"""{"file":{{File(id, "act")}}}"""))!.AsArray();
            await FileSystem.OpenFile("/docs/act.pdf");
            return (await fixture.RunAsync(() => (DocumentViewerPage)fixture.Application.ModalPage), clicked);
        }, store, disk);
        var states = await ListTests.SettleAsync(fixture, clicked);
        // Closing unbinds the page's views, so their ids are read before.
        var ids = new Element[] { preview, preview.ToolBar, preview.ToolBar.DocumentName }.Select(PlatformFixture.ViewId).ToArray();
        await fixture.RunAsync(preview.Close);

        Assert.Equal(("Акт", 3), (preview.ToolBar.DocumentName.Text, preview.Panel1.Document.Pages.Count));
        Assert.Equal("Box", (string)states[ids[0]]!["component"]!);
        Assert.Contains(ids[1], states[ids[0]]!["content"]!.AsArray().Select(x => (int)x!));
        Assert.Equal("Акт", (string)states[ids[2]]!["text"]!);
        Assert.Equal(["/docs/act.pdf"], disk.Opened);
    }

    /// <summary>
    /// What a tile's image shows of a page: the page's render.
    /// </summary>
    private static async Task<string> SrcAsync(IDocumentPage page) => "data:image/unknown;base64," + Convert.ToBase64String(await page.Render());

    [Fact]
    public async Task APreviewedDocumentsTilesGetTheirImagesAndAClickedTileIsSelectedAndTurned()
    {
        var preview = await OpenAsync<DocumentViewerPage>(() => DocumentProcessor.Preview(x =>
        {
            x.Document = x.LoadDocumentFromBuffer("Акт\nСчёт\nНакладная"u8.ToArray(), "акты.txt");
            x.AllowRotatePages = true;
        }));
        var tiles = await TilesAsync(preview.Panel1, 3);
        var tile = tiles[1];
        int Id(Element element) => PlatformFixture.ViewId(element);
        var buttons = new[] { Id(tile.RotateLeftButton), Id(tile.RotateRightButton), Id(tile.RemoveButton) };
        var imageIds = tiles.Select(x => Id(x.Image)).ToArray();
        await ListTests.SettleAsync(fixture);

        // The client tells that it has scrolled to the bottom of the panel's pages.
        var shown = await ListTests.SettleAsync(fixture, JsonNode.Parse(await fixture.Platform.HandleEventAsync(
            $$"""{"id":{{(int)Cyriren.Platform.IdEncoders.Scroll.Encode(preview.Panel1.BindedView.Id)}},"type":"ReachBottom"}"""))!.AsArray());
        var images = await Task.WhenAll(tiles.Select(x => SrcAsync(x.Page)));
        var selected = await ListTests.SettleAsync(fixture, await fixture.ClickAsync(Id(tile.Image)));
        var turned = await ListTests.SettleAsync(fixture, await fixture.ClickAsync(Id(tile.RotateRightButton)));
        var image = (string?)turned.GetValueOrDefault(imageIds[1])?["src"];
        var content = selected.GetValueOrDefault(Id(tile))?["content"]?.AsArray().Select(x => (int)x!).Intersect(buttons);
        await fixture.RunAsync(preview.Close);
        // A file that no documents service reads is refused.
        await Assert.ThrowsAsync<NotSupportedException>(async () => await await fixture.RunAsync(() => DocumentProcessor.Preview(x => x.Document = x.LoadDocumentFromBuffer("Акт"u8.ToArray(), "акты.pdf"))));

        Assert.Equal(images, imageIds.Select(x => (string?)shown.GetValueOrDefault(x)?["src"]));
        Assert.True(tile.Selected);
        Assert.Equal(buttons[..2], content);
        Assert.NotEqual(images[1], image);
        Assert.Equal(await SrcAsync(tile.Page), image);
    }

    [Fact]
    public async Task TheTilesRebuiltAfterAPageIsRemovedFromAShownPanelAreRenumberedAndGetTheirImages()
    {
        var modifier = await OpenAsync<DocumentModifierPage>(() => DocumentProcessor.Modify(x =>
        {
            x.Document = x.LoadDocumentFromBuffer("Акт\nСчёт\nНакладная"u8.ToArray(), "акты.txt");
            x.SaveDelegate = _ => Task.CompletedTask;
        }));
        var removed = (await TilesAsync(modifier.Panel1, 3))[0];
        await ListTests.SettleAsync(fixture, JsonNode.Parse(await fixture.Platform.HandleEventAsync(
            $$"""{"id":{{(int)Cyriren.Platform.IdEncoders.Scroll.Encode(modifier.Panel1.BindedView.Id)}},"type":"ReachBottom"}"""))!.AsArray());
        await ClickAsync(removed.Image);

        // The client stays at the bottom of the panel's pages, so it tells nothing more.
        var states = await ListTests.SettleAsync(fixture, await fixture.ClickAsync(PlatformFixture.ViewId(removed.RemoveButton)));
        var tiles = await TilesAsync(modifier.Panel1, 2);
        var imageIds = tiles.Select(x => PlatformFixture.ViewId(x.Image)).ToArray();
        var images = await Task.WhenAll(tiles.Select(x => SrcAsync(x.Page)));
        await fixture.RunAsync(modifier.Close);

        Assert.Equal([1, 2], tiles.Select(x => x.PageNumber.Value));
        Assert.Equal(images, imageIds.Select(x => (string?)states.GetValueOrDefault(x)?["src"]));
    }
}
