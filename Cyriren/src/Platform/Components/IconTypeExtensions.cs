/*
 * Converts presentation icon types to the view-state icon enums by parsing each type's name,
 * ignoring case. Each result goes through GetOrAdd in a dictionary keyed by icon type.
 */
using System.Collections.Concurrent;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

internal static class IconTypeExtensions
{
    private static readonly Dictionary<Presentation.Elements.IconType, Icon18Type> _mapIcon18 = new Dictionary<Presentation.Elements.IconType, Icon18Type>();
    private static readonly Dictionary<Presentation.Elements.IconType, Icon12Type?> _mapIcon12 = new Dictionary<Presentation.Elements.IconType, Icon12Type?>();
    private static readonly Dictionary<Presentation.Elements.IconType, ViewStates.IconType> _mapIcon = new Dictionary<Presentation.Elements.IconType, ViewStates.IconType>();

    public static Icon18Type ConvertToIcon18Type(this Presentation.Elements.IconType iconType)
    {
        // A name with no 18px counterpart becomes Circle, so this conversion always yields an
        // icon.
        return _mapIcon18.GetOrAdd(iconType, x => Enum.TryParse(x.ToString(), true, out Icon18Type result) ? result : Icon18Type.Circle);
    }

    public static Icon12Type? ConvertToIcon12Type(this Presentation.Elements.IconType iconType)
    {
        // A name missing from the 12px set gives null, which the caller must handle.
        return _mapIcon12.GetOrAdd(iconType, x => Enum.TryParse(x.ToString(), true, out Icon12Type result) ? result : null);
    }

    public static ViewStates.IconType ConvertToViewStateIconType(this Presentation.Elements.IconType iconType)
    {
        // Matching is by name, ignoring case; a name the view-state enum lacks falls back to its
        // first value.
        return _mapIcon.GetOrAdd(iconType, x => Enum.TryParse(x.ToString(), true, out ViewStates.IconType result) ? result : default);
    }
}
