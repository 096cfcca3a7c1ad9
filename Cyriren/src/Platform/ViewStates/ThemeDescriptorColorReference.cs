/*
 * Which theme color a descriptor refers to, base, accent or secondary accent, in view state.
 */
using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates
{
    [JsonConverter(typeof(JsonViewStateEnumConverter))]
    internal enum ThemeDescriptorColorReference
    {
        Base,
        Accent,
        SecondaryAccent
    }
}
