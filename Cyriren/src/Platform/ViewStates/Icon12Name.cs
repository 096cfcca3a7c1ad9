/*
 * Icon12Name values, written to JSON as their member names by the standard
 * JsonStringEnumConverter.
 */
using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

[JsonConverter(typeof(JsonStringEnumConverter))]
internal enum Icon12Name
{
	Change,
	ChevronDown,
	ChevronLeft,
	ChevronRight,
	ChevronUp,
	Cross,
	Dot,
	Edit,
	Minus,
	NotEqual,
	Plus,
	Sort,
	Tick
}
