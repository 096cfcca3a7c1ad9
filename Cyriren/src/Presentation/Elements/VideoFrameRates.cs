namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Determines how many frames per second in the recorded video stream
    /// </summary>
    public enum VideoFrameRates
    {
        /// <summary>
        /// Each name gives frames per second. Fps_24 is 0 and Fps_60 is 4.
        /// </summary>
        Fps_24,
        Fps_25,
        Fps_30,
        Fps_50,
        Fps_60
    }
}
