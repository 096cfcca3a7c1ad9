using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Audio part of a recording format; filled only by the format builder, like VideoSettings.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public class AudioSettings
{
    internal AudioSettings() { }

    public int SampleRate
    {
        get;
        init;
    }

    public int Channels
    {
        get;
        init;
    }

    public bool EchoCancellation
    {
        get;
        init;
    }

    public bool NoiseSuppression
    {
        get;
        init;
    }

    public bool AutoGain
    {
        get;
        init;
    }
}
