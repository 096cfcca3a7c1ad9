/*
 * Defines the fixed set of menu width variants, each a named instance that holds a string value
 * and an id.
 */
namespace Cyriren.Platform.ViewStates;

[JsonConverter(typeof(JsonCustomEnumConverter<MenuWidthVariantState>))]
internal sealed class MenuWidthVariantState : CustomEnum<MenuWidthVariantState>
{
    public static readonly MenuWidthVariantState FitControl = new("fit-control", 0);
    public static readonly MenuWidthVariantState MinContent = new("min-content", 1);

    /// <summary>
    /// Private, so the two static fields are the only instances.
    /// </summary>
    private MenuWidthVariantState(string value, int id)
    {
        _value = value;
        _id = id;
    }
}
