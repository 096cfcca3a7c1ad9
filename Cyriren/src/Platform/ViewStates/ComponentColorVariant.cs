/*
 * Component color variants in view state, serialized by JsonViewStateEnumConverter: default, the
 * two accents, neutral and status colors.
 */
using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates
{
    [JsonConverter(typeof(JsonViewStateEnumConverter))]
    internal enum ComponentColorVariant
    {
        Default,
        Accent,
        SecondaryAccent,
        Neutral,
        Info,
        Success,
        Warning,
        Danger
    }
}
