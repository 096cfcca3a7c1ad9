/*
 * Platform modules addressed by id, written to JSON as their member names.
 */
using System.Text.Json.Serialization;

namespace Cyriren.Presentation.Platform.Modules;

[JsonConverter(typeof(JsonStringEnumConverter))]
internal enum ModuleId
{
	Navigation,
	PrintPdf,
	VideoDevices,
	Microphones,
	ChunkUploads,
	BeforeUnload,
	Viewport
}
