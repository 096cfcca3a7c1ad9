/*
 * Commands that can be sent to platform modules, written to JSON as their member names by
 * JsonStringEnumConverter.
 */
using System.Text.Json.Serialization;

namespace Cyriren.Presentation.Platform.Modules;

[JsonConverter(typeof(JsonStringEnumConverter))]
internal enum ModuleCommandType
{
	Open,
	Print,
	RequestDevices,
	RequestPermissions,
	RequestSnapshot,
	RequestFiles,
	SealFile,
	DeleteFile,
	ClearAllFiles,
	SetEnabled,
	ConfirmPageClose
}
