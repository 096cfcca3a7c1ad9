namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Describes data of file upload failed response.
/// </summary>
internal class FileUploadFailedResponseData
{
    /// <summary>
    /// Gets response content.
    /// </summary>
    public object? Content { get; set; }
    
    /// <summary>
    /// Gets HTTP status code.
    /// </summary>
    public int? StatusCode { get; set; }
}
