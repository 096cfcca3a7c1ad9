/*
 * Per-type cache for an enum type argument, also accepting Nullable of an enum. IsEnum and
 * EnumType are computed once for each closed generic type; Values and GetName fill static caches
 * lazily on first use. GetName maps each enum value to its field's Description text, or to the
 * value's own ToString when no such attribute is present.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
namespace Cyriren.Presentation.Elements;

internal static class EnumHelper<ENUM> {
    
    private static ENUM[] _values;
    private static Dictionary<ENUM, string> _map;
    private static bool IsEnumType(TypeInfo type) {
        if (type.IsEnum) {
           return true;
        }
        if (!type.IsGenericType) {
            return false;
        }
        // Accepts only Nullable<T> wrappers, then checks that the wrapped argument is an enum.
        if (!type.GetGenericTypeDefinition().Is(typeof(Nullable<>))) {
            return false;
        }
        return type.GenericTypeArguments[0].IsEnum;
    }
    private static Type GetEnumType(TypeInfo type) {
        if (!IsEnumType(type)) {
            return null;
        }
        if (type.IsEnum) {
            return type;
        }
        return type.GenericTypeArguments[0];
    }
    public static ENUM[] Values {
        get {
            if (_values == null) {
                // For a non-enum type argument the cache stays null, so every call returns null.
                if (!IsEnum) {
                    return null;
                }
                _values = Enum.GetValues(EnumType).Cast<ENUM>().ToArray();
            }
            return _values;
        }
    }
    
    public static string GetName(ENUM value) {
        if (_map == null) {
            _map = new Dictionary<ENUM, string>();
            // Fields are matched to values by name; the compiler's value__ field matches no value
            // and is skipped. For a Nullable ENUM the cast still works, since a boxed E unboxes to
            // E?.
            Array values = Enum.GetValues(EnumType);
            foreach (FieldInfo field in EnumType.GetTypeInfo().DeclaredFields) {
                foreach (object item in values) {
                    if (field.Name == item.ToString()) {
                        _map[(ENUM)item] = field.GetCustomAttribute<DescriptionAttribute>()?.Text ?? item.ToString();
                    }
                }
            }
        }
        // A value outside the enum, such as a cast integer, throws KeyNotFoundException; a null
        // Nullable value throws ArgumentNullException.
        return _map[value];
    }

    public static bool IsEnum { get; } = IsEnumType(typeof(ENUM).GetTypeInfo());
    public static Type EnumType { get; } = GetEnumType(typeof(ENUM).GetTypeInfo());
}
