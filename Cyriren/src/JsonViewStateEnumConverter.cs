/*
 * Serializes enums as strings with the first letter lowered, so Visible becomes visible.
 */
using System.Text.Json.Serialization;
using System.Text.Json;

namespace Cyriren
{
    internal class JsonViewStateEnumConverter : JsonStringEnumConverter
    {
        public JsonViewStateEnumConverter() : base(new LowerCaseFirstCharacterNamingPolicy())
        {
        }
    }
}
