/*
 * Typography variants, serialized to JSON by member name rather than numeric value.
 */
using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

[JsonConverter(typeof(JsonStringEnumConverter))]
internal enum TypographyVariant
{
    Heading,
    Headline,
    Body,
    Label,
    Description,
    Caption,
    SubCaption,
    Empty1,
    Empty2
}
