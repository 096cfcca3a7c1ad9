using System.Collections;
using System.ComponentModel;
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
    /// Documents whose pages are their names' letters; a saved document is the letters of its
    /// pages, a rotated page's letter in upper case.
    /// </summary>
    private sealed class Documents : IDocumentsService
    {
        public bool IsSupportExtention(string ext, bool modifyMode) => ext == ".pdf";

        public Task<IDocument> Load(string path) => throw new NotSupportedException();

        public async Task<IDocument> Load(Stream stream, string fileName)
        {
            var text = await new StreamReader(stream).ReadToEndAsync();
            var document = new Document(fileName);
            foreach (var letter in text)
                document.Pages.Add(new Sheet(document, letter));
            return document;
        }
    }

    private sealed class Document(string name) : IDocument
    {
        public string Name => name;
        public IDocumentPagesCollection Pages { get; } = new DocumentPagesCollection();
        public Task<IDocumentPage> MergePage(int index, IDocumentPage page)
        {
            var merged = new Sheet(this, ((Sheet)page).Letter);
            Pages.Insert(index, merged);
            return Task.FromResult<IDocumentPage>(merged);
        }
        public Task<byte[]> Save() => Task.FromResult(Pages.Select(x => ((Sheet)x).Letter).Select(x => (byte)x).ToArray());
        public void Dispose() { }
        public event PropertyChangedEventHandler? PropertyChanged;
    }

    private sealed class Sheet(IDocument document, char letter) : IDocumentPage
    {
        public char Letter { get; private set; } = letter;
        public IDocument Document => document;
        public int Number => document.Pages.IndexOf(this) + 1;
        public int Width => 210;
        public int Height => 297;
        public double ResolutionPerInch => 72;
        public Task<byte[]> Render() => Task.FromResult(new[] { (byte)Letter });
        public Task<byte[]> RenderPreview() => Render();
        public Task<byte[]> RenderFine() => Render();
        public Task RotateLeft() { Letter = char.IsUpper(Letter) ? char.ToLower(Letter) : char.ToUpper(Letter); return Task.CompletedTask; }
        public Task RotateRight() => RotateLeft();
        public event Action? ContentChanged;
        public event PropertyChangedEventHandler? PropertyChanged;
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
        Task Save(byte[] bytes) { saved.Add(System.Text.Encoding.ASCII.GetString(bytes)); return Task.CompletedTask; }

        await PlatformFixture.WithServicesAsync(async () =>
        {
            var modifier = await OpenAsync<DocumentModifierPage>(() => DocumentProcessor.Modify(x =>
            {
                x.Document = x.LoadDocumentFromBuffer("abc"u8.ToArray(), "scan.pdf");
                x.SaveDelegate = Save;
            }));
            var tile = (await TilesAsync(modifier.Panel1, 3))[1];
            await fixture.RunAsync(() => tile.Selected = true);
            await ClickAsync(tile.RotateLeftButton);
            await ClickAsync(tile.RemoveButton);
            await ClickAsync(modifier.ToolBar.UndoButton);
            await ClickAsync(modifier.ToolBar.UndoButton);
            await ClickAsync(modifier.ToolBar.RedoButton);
            await ClickAsync(modifier.ToolBar.SaveButton);

            var merger = await OpenAsync<DocumentMergerPage>(() => DocumentProcessor.Merge(x =>
            {
                x.Document = x.LoadDocumentFromBuffer("ab"u8.ToArray(), "first.pdf");
                x.SecondDocument = x.LoadDocumentFromBuffer("xy"u8.ToArray(), "second.pdf");
                x.SaveDelegate = Save;
            }));
            var target = (await TilesAsync(merger.Panel1, 2))[0];
            var source = (await TilesAsync(merger.Panel2, 2))[1];
            await fixture.RunAsync(() => target.Selected = true);
            await ClickAsync(target.StartMergeAfterButton);
            await fixture.RunAsync(() => source.Selected = true);
            // The selection reaches the merge button on the main thread's next turns.
            for (var i = 0; i < 100 && await fixture.RunAsync(() => target.BottomMergeButton.CompleteMergeButton.NumberOfPagesToInsert) != 1; i++)
                await Task.Delay(20);
            await ClickAsync(target.BottomMergeButton.CompleteMergeButton);
            await ClickAsync(merger.ToolBar.SaveButton);
            return true;
        }, new Documents());

        Assert.Equal(["aBc", "ayb"], saved);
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
        var id = await store.Upload("act.pdf", "xyz"u8.ToArray());
        var viewer = new AttachmentsViewer("Акты") { Attachments = [new Attachment(id, "act.pdf")], SelectAttachmentDelegate = x => x.ShowPreviewPage("Акт") };
        await fixture.ShowAsync(new TestPage(viewer));

        var (preview, clicked) = await PlatformFixture.WithServicesAsync(async () =>
        {
            var clicked = JsonNode.Parse(await SendAsync(viewer, "FileClick", $$"""{"file":{{File(id, "act")}}}"""))!.AsArray();
            await FileSystem.OpenFile("/docs/act.pdf");
            return (await fixture.RunAsync(() => (DocumentViewerPage)fixture.Application.ModalPage), clicked);
        }, new Documents(), store, disk);
        var tile = (await TilesAsync(preview.Panel1, 3))[0];
        // Nothing on the client's side says which tiles are on screen, so the first one is shown here.
        await fixture.RunAsync(() => tile.Displayed = true);
        var states = await ListTests.SettleAsync(fixture, clicked);
        // Closing unbinds the page's views, so their ids are read before.
        var ids = new Element[] { preview, preview.ToolBar, preview.ToolBar.DocumentName, tile.Image }.Select(PlatformFixture.ViewId).ToArray();
        await fixture.RunAsync(preview.Close);

        Assert.Equal(("Акт", 3), (preview.ToolBar.DocumentName.Text, preview.Panel1.Document.Pages.Count));
        Assert.Equal("Box", (string)states[ids[0]]!["component"]!);
        Assert.Contains(ids[1], states[ids[0]]!["content"]!.AsArray().Select(x => (int)x!));
        Assert.Equal("Акт", (string)states[ids[2]]!["text"]!);
        Assert.Equal("data:image/unknown;base64,eA==", (string)states[ids[3]]!["src"]!);
        Assert.Equal(["/docs/act.pdf"], disk.Opened);
    }
}
