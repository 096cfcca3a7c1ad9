namespace Cyriren.Presentation.Platform.Modules.ChunkUploads;

/// <summary>Ошибка, пришедшая от JS-стороны при работе с файлами.</summary>
internal sealed record ChunkUploadError(string Code, string? Message, string? FileId)
{
}
