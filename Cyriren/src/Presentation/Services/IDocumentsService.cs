/*
 * Loads documents from a path or named stream and reports supported extensions per mode.
 */
using System.IO;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Services;

public interface IDocumentsService
{
    bool IsSupportExtention(string ext, bool modifyMode);

    Task<IDocument> Load(string path);
    Task<IDocument> Load(Stream stream, string fileName);
}
