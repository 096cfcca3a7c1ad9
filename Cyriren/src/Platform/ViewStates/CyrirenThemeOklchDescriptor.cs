/*
 * Stores one color as OKLCH lightness, chroma and hue numbers.
 */
namespace Cyriren.Platform.ViewStates;

internal sealed record CyrirenThemeOklchDescriptor(double L, double C, double H);
