/*
 * Turns a raw module event JSON object into a ModuleEvent by reading moduleId and type and
 * converting the optional payload with a converter chosen by module id. Each nested converter
 * checks the event type and, for some modules, the payload's requestType. Recognised combinations
 * are deserialized into typed response classes, and anything else keeps its JsonElement. Modules
 * without a converter keep the raw element too. ModuleManager then dispatches on these typed
 * payloads to complete or fail pending requests.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Platform.Modules;
using Cyriren.Presentation.Platform.Modules.ChunkUploads;
using Cyriren.Presentation.Platform.Modules.Microphones;
using Cyriren.Presentation.Platform.Modules.Navigation;
using Cyriren.Presentation.Platform.Modules.VideoDevices;

namespace Cyriren.Platform
{
	internal static class ModuleEventDeserializer
	{
		/// <summary>
		/// Used for every typed payload: property names match case-insensitively and enums are read
		/// from their string names.
		/// </summary>
		internal static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions
		{
			PropertyNameCaseInsensitive = true,
			Converters = { new JsonStringEnumConverter() },
		};

		private static readonly Dictionary<string, IModuleEventPayloadConverter> _converters = BuildRegistry(
			new NavigationConverter(),
			new VideoDevicesConverter(),
			new MicrophonesConverter(),
			new ChunkUploadsConverter());

		private static Dictionary<string, IModuleEventPayloadConverter> BuildRegistry(params IModuleEventPayloadConverter[] converters)
		{
			var registry = new Dictionary<string, IModuleEventPayloadConverter>(StringComparer.OrdinalIgnoreCase);
			// Keys are compared case-insensitively, so "microphones" still selects
			// MicrophonesConverter, although ModuleManager's dispatch matches ids exactly. A later
			// converter with the same ModuleId replaces an earlier one.
			foreach(var converter in converters) registry[converter.ModuleId] = converter;
			return registry;
		}

		public static ModuleEvent? FromJson(JsonElement json)
		{
			// Both fields are required; a missing one yields null rather than a partial event.
			if(!json.TryGetProperty("moduleId", out var moduleIdElement)) return null;
			if(!json.TryGetProperty("type", out var typeElement)) return null;

			// GetString throws unless the value is a string or JSON null; null becomes an empty
			// string, which matches no converter.
			var moduleId = moduleIdElement.GetString() ?? String.Empty;
			var type = typeElement.GetString() ?? String.Empty;

			object? payload = null;
			// Without a payload property, Payload stays null and no converter runs.
			if(json.TryGetProperty("payload", out var payloadElement))
			{
				if(_converters.TryGetValue(moduleId, out var converter))
				{
					payload = converter.Convert(type, payloadElement);
				}
				else
				{
					payload = payloadElement;
				}
			}

			return new ModuleEvent
			{
				ModuleId = moduleId,
				Type = type,
				Payload = payload,
			};
		}

		private sealed class NavigationConverter : IModuleEventPayloadConverter
		{
			public string ModuleId => "Navigation";

			public object? Convert(string type, JsonElement payload)
			{
				// Only ConfirmPageClose payloads are typed. Checking ValueKind first avoids
				// TryGetProperty throwing on arrays, strings or null.
				if(payload.ValueKind != JsonValueKind.Object
					|| !payload.TryGetProperty("requestType", out var rt)
					|| !rt.ValueEquals("ConfirmPageClose")) return payload;

				return type switch
				{
					"Response" => JsonSerializer.Deserialize<ConfirmPageCloseResponse>(payload, JsonOptions),
					"Error" => JsonSerializer.Deserialize<ModuleErrorResponse>(payload, JsonOptions),
					_ => payload,
				};
			}
		}

		private sealed class VideoDevicesConverter : IModuleEventPayloadConverter
		{
			public string ModuleId => "VideoDevices";

			public object? Convert(string type, JsonElement payload)
			{
				// TryGetProperty requires an object payload. A missing requestType gives null,
				// which falls to the raw-payload arms. For example, Error with RequestPermissions
				// yields a ModuleErrorResponse, while DevicesChanged keeps the JsonElement.
				var requestType = payload.TryGetProperty("requestType", out var rt)
					? rt.GetString()
					: null;

				return type switch
				{
					"Response" => requestType switch
					{
						"RequestDevices" => JsonSerializer.Deserialize<VideoDevicesResponse>(payload, JsonOptions),
						"RequestPermissions" => JsonSerializer.Deserialize<VideoDevicesPermissionsResponse>(payload, JsonOptions),
						_ => payload,
					},
					"Error" => requestType switch
					{
						"RequestDevices" => JsonSerializer.Deserialize<ModuleErrorResponse>(payload, JsonOptions),
						"RequestPermissions" => JsonSerializer.Deserialize<ModuleErrorResponse>(payload, JsonOptions),
						_ => payload,
					},
					_ => payload,
				};
			}
		}

		private sealed class MicrophonesConverter : IModuleEventPayloadConverter
		{
			public string ModuleId => "Microphones";

			public object? Convert(string type, JsonElement payload)
			{
				// Same mapping as VideoDevices with the microphone types; for example, Response
				// with RequestDevices yields a MicrophonesResponse.
				var requestType = payload.TryGetProperty("requestType", out var rt)
					? rt.GetString()
					: null;

				return type switch
				{
					"Response" => requestType switch
					{
						"RequestDevices" => JsonSerializer.Deserialize<MicrophonesResponse>(payload, JsonOptions),
						"RequestPermissions" => JsonSerializer.Deserialize<MicrophonesPermissionsResponse>(payload, JsonOptions),
						_ => payload,
					},
					"Error" => requestType switch
					{
						"RequestDevices" => JsonSerializer.Deserialize<ModuleErrorResponse>(payload, JsonOptions),
						"RequestPermissions" => JsonSerializer.Deserialize<ModuleErrorResponse>(payload, JsonOptions),
						_ => payload,
					},
					_ => payload,
				};
			}
		}

		private sealed class ChunkUploadsConverter : IModuleEventPayloadConverter
		{
			public string ModuleId => "ChunkUploads";

			public object? Convert(string type, JsonElement payload)
			{
				// Maps on event type alone, ignoring requestType, because each of the four types
				// has one payload class.
				return type switch
				{
					"Response" => JsonSerializer.Deserialize<ChunkUploadsResponsePayload>(payload, JsonOptions),
					"FileChanged" => JsonSerializer.Deserialize<ChunkUploadsFileChangedPayload>(payload, JsonOptions),
					"FileRemoved" => JsonSerializer.Deserialize<ChunkUploadsFileRemovedPayload>(payload, JsonOptions),
					"Error" => JsonSerializer.Deserialize<ChunkUploadsErrorPayload>(payload, JsonOptions),
					_ => payload,
				};
			}
		}
	}
}
