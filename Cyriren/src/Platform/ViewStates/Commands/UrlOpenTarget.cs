/*
 * Two URL open targets, written to JSON by member name, not number.
 */
using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates.Commands;

[JsonConverter(typeof(JsonStringEnumConverter))]
enum UrlOpenTarget
{
	Self,
	Blank
}
