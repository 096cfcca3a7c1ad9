/*
 * A disposable loaded document with named pages that supports merging a page in and saving to
 * bytes.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Services;

public interface IDocument : INotifyPropertyChanged, IDisposable
{
    string Name { get; }
    IDocumentPagesCollection Pages { get; }

    Task<IDocumentPage> MergePage(int index, IDocumentPage page);
    Task<byte[]> Save();
}
