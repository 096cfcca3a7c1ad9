/*
 * Declares asynchronous file operations: choosing paths through open or save dialogs, reading and
 * writing whole byte arrays, and opening a file in another process.
 */
using Cyriren.Presentation.Elements;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Services
{
    public interface IFileSystemService
    {
        /// <summary>
        /// MimeType is a flags enum, so combined values such as Image or Document can offer several
        /// formats at once.
        /// </summary>
        Task<string> ShowOpenFileDialog(string defaultPath, string defaultFileName, MimeType mimeTypes);
        Task<string> ShowSaveFileDialog(string defaultPath, string defaultFileName, MimeType mimeTypes);
        Task WriteFile(string filePath, byte[] buffer);
        Task<byte[]> ReadFile(string filePath);
        Task OpenFileInExternalProcess(string filePath);
    }
}
