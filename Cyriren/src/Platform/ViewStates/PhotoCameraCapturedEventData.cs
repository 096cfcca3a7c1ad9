namespace Cyriren.Platform.ViewStates
{
    /// <summary>
    /// Contains photo that is captured by the session.
    /// </summary>
    internal class PhotoCameraCapturedEventData : SessionEventData
    {
        /// <summary>
        /// Width of the captured image
        /// </summary>
        public int Width { get; init; }

        /// <summary>
        /// Height of the captured image
        /// </summary>
        public int Height { get; init; }

        /// <summary>
        /// Size of the captured image
        /// </summary>
        public int Size { get; init; }

        /// <summary>
        /// Type of the image
        /// </summary>
        public required string MimeType { get; init; }

    }
}
