// Stand-in for the document engine that can't be had: a plain text document, a page per line. A
// turned page's line starts with its turn in degrees and a tab ("90\tАкт"); saving writes the
// lines back in UTF-8.
using System.ComponentModel;
using System.Text;
using Cyriren.Presentation.Services;

namespace Cyriren.Documents;

sealed class TextDocument : IDocument
{
    public TextDocument(string name, string text)
    {
        Name = name;
        foreach (var line in text.TrimEnd('\r', '\n').Split('\n'))
        {
            var parts = line.TrimEnd('\r').Split('\t', 2);
            var turned = parts.Length == 2 && parts[0] is "90" or "180" or "270";
            Pages.Add(new TextPage(this, turned ? parts[1] : line.TrimEnd('\r'), turned ? int.Parse(parts[0]) : 0));
        }
        // A page's number is its place, so every page's number may change with the list.
        Pages.CollectionChanged += (sender, args) =>
        {
            foreach (TextPage page in Pages)
                page.Renumber();
        };
    }

    public string Name { get; }

    public IDocumentPagesCollection Pages { get; } = new DocumentPagesCollection();

    /// <summary>
    /// Inserts a copy of a page of another document, turned as it is.
    /// </summary>
    public Task<IDocumentPage> MergePage(int index, IDocumentPage page)
    {
        var source = (TextPage)page;
        var merged = new TextPage(this, source.Text, source.Rotation);
        Pages.Insert(index, merged);
        return Task.FromResult<IDocumentPage>(merged);
    }

    public Task<byte[]> Save() =>
        Task.FromResult(Encoding.UTF8.GetBytes(string.Join("\n", Pages.Cast<TextPage>().Select(x => x.Rotation == 0 ? x.Text : $"{x.Rotation}\t{x.Text}"))));

    public void Dispose()
    {
    }

    /// <summary>
    /// A text document's name never changes.
    /// </summary>
    public event PropertyChangedEventHandler? PropertyChanged { add { } remove { } }
}
