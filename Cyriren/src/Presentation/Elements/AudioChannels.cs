namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Determines the number of audio channels in the client-side recording stream.
    /// </summary>
    public enum AudioChannels
    {
        /// <summary>
        /// One audio channel
        /// </summary>
        Mono, 

        /// <summary>
        /// Two audio channels
        /// </summary>
        Stereo
    }
}
