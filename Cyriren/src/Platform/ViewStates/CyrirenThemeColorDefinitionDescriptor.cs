/*
 * Pairs a light-mode and a dark-mode color set into one definition.
 */
namespace Cyriren.Platform.ViewStates;

internal sealed record CyrirenThemeColorDefinitionDescriptor(
    CyrirenThemeColorModeDescriptor Light,
    CyrirenThemeColorModeDescriptor Dark);
