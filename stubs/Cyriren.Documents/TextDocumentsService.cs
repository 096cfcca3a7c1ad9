// Stand-in for the document engine that can't be had: plain text files (.txt) read as documents,
// a page per line. An application hands it in through its modules, as an IDocumentsService.
using Cyriren.Presentation.Services;

namespace Cyriren.Documents;

/// <summary>
/// Reads plain text files for viewing and for modification alike.
/// </summary>
public sealed class TextDocumentsService : IDocumentsService
{
    public bool IsSupportExtention(string ext, bool modifyMode) => string.Equals(ext, ".txt", StringComparison.OrdinalIgnoreCase);

    public async Task<IDocument> Load(string path)
    {
        await using var stream = File.OpenRead(path);
        return await Load(stream, Path.GetFileName(path));
    }

    public async Task<IDocument> Load(Stream stream, string fileName) =>
        new TextDocument(fileName, await new StreamReader(stream).ReadToEndAsync());
}
