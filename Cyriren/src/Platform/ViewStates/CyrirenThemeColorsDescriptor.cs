/*
 * Groups the optional theme color slots, from accent through hyperlink, into one immutable record
 * for System.Text.Json. Any slot left null is left out of the written JSON, so only the colors
 * that are set appear.
 */
using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

internal sealed record CyrirenThemeColorsDescriptor
{
    /// <summary>
    /// Every slot carries this same attribute. On reading, a slot missing from the JSON stays null.
    /// </summary>
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public CyrirenThemeColorDescriptor? Accent { get; init; }
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public CyrirenThemeColorDescriptor? SecondaryAccent { get; init; }
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public CyrirenThemeColorDescriptor? Neutral { get; init; }
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public CyrirenThemeColorDescriptor? Info { get; init; }
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public CyrirenThemeColorDescriptor? Success { get; init; }
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public CyrirenThemeColorDescriptor? Warning { get; init; }
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public CyrirenThemeColorDescriptor? Danger { get; init; }
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public CyrirenThemeColorDescriptor? Hyperlink { get; init; }
}
