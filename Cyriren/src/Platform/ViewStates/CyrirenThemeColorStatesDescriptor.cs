/*
 * Holds the base, hover, active and disabled states, each as one OKLCH color.
 */
namespace Cyriren.Platform.ViewStates;

internal sealed record CyrirenThemeColorStatesDescriptor(
    CyrirenThemeOklchDescriptor Base,
    CyrirenThemeOklchDescriptor Hover,
    CyrirenThemeOklchDescriptor Active,
    CyrirenThemeOklchDescriptor Disabled);
