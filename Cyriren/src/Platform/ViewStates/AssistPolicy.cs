/*
 * Assist modes in view state, serialized by JsonViewStateEnumConverter: default, strict,
 * autocomplete-only or spellcheck-only.
 */
using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates
{
    [JsonConverter(typeof(JsonViewStateEnumConverter))]
    internal enum AssistPolicy
    {
        Default,
        Strict,
        AutocompleteOnly,
        SpellcheckOnly
    }
}
