namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Determines the state of an uploading file.
    /// </summary>
    public enum UploadingFileStatus
    {
        /// <summary>
        /// Has the same members, in the same order, as the internal ChunkUploadFileStatus.
        /// </summary>
        Open,
        Sealed,
        Completed,
        Error
    }
}
