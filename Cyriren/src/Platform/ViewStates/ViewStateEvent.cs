namespace Cyriren.Platform.ViewStates;

using System.Text.Json.Serialization;

/// <summary>
/// Serialization goes through the custom converter rather than default property mapping.
/// </summary>
[JsonConverter(typeof(ViewStateEventJsonConverter))]
class ViewStateEvent {
    public ViewStateEvent() { }

    public ViewStateEvent(string id) {
        // The string id must be an integer; int.Parse throws on any other input.
        Id = (ViewId) int.Parse(id);
    }

    public ViewId                  Id   { get; set; }
    public ViewStateEventType?     Type { get; set; }
    public object?                 Data { get; set; }
}
