/*
 * Read-only view over a list of uploading files that enumerates in list order and finds files by
 * Id through a dictionary built once in the constructor.
 */
using System.Collections.Generic;

namespace Cyriren.Presentation.Elements;

public class UploadingFilesCollection : IReadOnlyCollection<UploadingFile>
{
    private readonly Dictionary<string, UploadingFile> _filesMap;
    private readonly List<UploadingFile> _files;

    internal UploadingFilesCollection(List<UploadingFile> files)
    {
        _files = files;
        _filesMap = new Dictionary<string, UploadingFile>();
        foreach (var file in files)
        {
            // Indexer assignment instead of Add means a duplicate Id does not throw: the last file
            // wins for lookup, while both stay in the list and in Count.
            _filesMap[file.Id] = file;
        }
    }


    public int Count => _files.Count;
    /// <summary>
    /// An unknown id yields null rather than throwing.
    /// </summary>
    public UploadingFile? this[string fileId] => _filesMap.TryGetValue(fileId, out var file) ? file : null;
    public IEnumerator<UploadingFile> GetEnumerator() => _files.GetEnumerator();
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _files.GetEnumerator();
}
