using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates
{
    /// <summary>
    /// Has the same members as the public ExpandableSummaryVisibility in
    /// Cyriren.Presentation.Elements.
    /// </summary>
    [JsonConverter(typeof(JsonViewStateEnumConverter))]
    internal enum ExpandableSummaryVisibility
    {
        Always,
        Collapsed,
        Expanded
    }
}
