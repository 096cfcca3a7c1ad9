/*
 * View state modules, written to JSON by name, so renaming a member changes the JSON text.
 */
using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

[JsonConverter(typeof(JsonStringEnumConverter))]
enum ViewStateModule
{
	Navigation
}
