/*
 * Upload returns a Guid used later to download or delete the bytes; FileSizeLimit is a long.
 */
using System;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Services;

public interface IFileStorageService
{
    long FileSizeLimit { get; }
    Task<Guid> Upload(string fileName, byte[] bytes);
    Task<byte[]> Download(Guid fileId);
    Task Delete(Guid fileId);
}
