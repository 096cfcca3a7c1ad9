using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Which palette background the centred layout uses; the members match the tones of
/// PaletteBackgroundColor.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
internal enum CentredContentBackgroundColorVariant
{
    Main,
    Dark,
    Paper
}
