namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Determines the number of samples per seconds in recorded audio
    /// </summary>
    public enum AudioSampleRates
    {
        /// <summary>
        /// Each name carries the rate in hertz. The integer values run from 0 for Hz_8000 to 4 for
        /// Hz_48000.
        /// </summary>
        Hz_8000,
        Hz_16000,
        Hz_24000,
        Hz_44100,
        Hz_48000
    }
}
