/*
 * Groups a solid and a soft state set for one color mode.
 */
namespace Cyriren.Platform.ViewStates;

internal sealed record CyrirenThemeColorModeDescriptor(
    CyrirenThemeColorStatesDescriptor Solid,
    CyrirenThemeColorStatesDescriptor Soft);
