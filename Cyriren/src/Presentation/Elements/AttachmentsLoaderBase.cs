/*
 * Carriers for upload error details. AttachmentActionErrorArgs pairs a file name with an optional
 * AttachmentUploadResponse, whose content and HTTP status code may each be absent. The response
 * can only be built inside the library.
 */
using System.Net;

namespace Cyriren.Presentation.Elements;

public class AttachmentActionErrorArgs
{
    public AttachmentActionErrorArgs(string fileName, AttachmentUploadResponse? response = null)
    {
        FileName = fileName;
        Response = response;
    }

    public string FileName { get; }
    public AttachmentUploadResponse? Response { get; }
}

public sealed class AttachmentUploadResponse
{
    internal AttachmentUploadResponse(string? content, HttpStatusCode? statusCode = null)
    {
        Content = content;
        StatusCode = statusCode;
    }

    public string? Content { get; }
    public HttpStatusCode? StatusCode { get; }
}
