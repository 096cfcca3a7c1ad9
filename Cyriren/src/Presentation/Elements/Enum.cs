/*
 * Per-type caches for enums: the array of values, and a display name for each value. The name
 * comes from the field's DescriptionAttribute, or else from the field name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Cyriren.Presentation.Elements
{
    internal static class Enum<ENUM>
    {
        public static bool IsEnum { get; } = typeof (ENUM).GetTypeInfo().IsEnum;

        private static ENUM[] _values;

        private static Dictionary<ENUM, string> _map;

        public static ENUM[] Values
        {
            get
            {
                // For a non-enum type the cache stays null, so every read returns null.
                if (_values == null)
                {
                    if (!IsEnum)
                        return null;
                    _values = System.Enum.GetValues(typeof(ENUM)).Cast<ENUM>().ToArray();
                }
                return _values;
            }
        }

        public static string GetName(ENUM value)
        {
            // Built on first call by matching each declared field to the value whose ToString
            // equals the field's name.
            if (_map == null)
            {
                _map = new Dictionary<ENUM, string>();
                var values = System.Enum.GetValues(typeof(ENUM));
                foreach (var field in typeof(ENUM).GetTypeInfo().DeclaredFields)
                {
                    foreach (var item in values)
                    {
                        if (field.Name == item.ToString())
                        {
                            _map[(ENUM) item] = field.GetCustomAttribute<DescriptionAttribute>()?.Text ?? item.ToString();
                        }
                    }
                }
            }
            // A value with no declared field, such as an undeclared number cast to the enum,
            // throws KeyNotFoundException.
            return _map[value];
        }
    }
}
