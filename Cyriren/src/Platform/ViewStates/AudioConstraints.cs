using System.Text.Json.Serialization;

using Cyriren.Presentation.JsonConverters;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// An options object that can be used to set default constraints when access is requested to a user's microphone(s).
/// </summary>
internal record AudioConstraints
{
    /// <summary>
    /// Gets audio input device identifier.
    /// </summary>
    [JsonPropertyName("deviceId")]
    public string? DeviceId { get; init; }

    /// <summary>
    /// Gets requested sample rate.
    /// </summary>
    [JsonPropertyName("sampleRate")]
    public int? SampleRate { get; init; }
        
    /// <summary>
    /// Gets requested number of audio channels.
    /// </summary>
    [JsonPropertyName("channelCount")]
    public int? ChannelCount { get; init; }
        
    /// <summary>
    /// Gets a value indicating whether echo cancellation is required.
    /// </summary>
    [JsonPropertyName("echoCancellation")]
    [JsonConverter(typeof(JsonBooleanConverter))]
    public bool? EchoCancellation { get; init; }
        
    /// <summary>
    /// Gets a value indicating whether noise suppression is required.
    /// </summary>
    [JsonPropertyName("noiseSuppression")]
    [JsonConverter(typeof(JsonBooleanConverter))]
    public bool? NoiseSuppression { get; init; }
}
