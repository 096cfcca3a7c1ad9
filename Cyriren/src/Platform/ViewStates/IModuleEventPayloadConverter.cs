/*
 * Turns one module's JSON event payload, chosen by event type, into an object or null.
 */
using System.Text.Json;

namespace Cyriren.Platform.ViewStates;

internal interface IModuleEventPayloadConverter
{
	string ModuleId { get; }

	object? Convert(string type, JsonElement payload);
}
