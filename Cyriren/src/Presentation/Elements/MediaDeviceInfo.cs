/*
 * One media device entry for System.Text.Json, with attributes mapping camelCase keys; deviceId
 * and kind are required, while groupId and label may be absent.
 */
using System.Text.Json.Serialization;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Элемент списка медиаустройств.
/// </summary>
public class MediaDeviceInfo
{
    [JsonPropertyName("deviceId")]
    public required string DeviceId { get; init; }

    [JsonPropertyName("kind")]
    public required string Kind { get; init; }

    [JsonPropertyName("groupId")]
    public string? GroupId { get; init; }

    [JsonPropertyName("label")]
    public string? Label { get; init; }
}
