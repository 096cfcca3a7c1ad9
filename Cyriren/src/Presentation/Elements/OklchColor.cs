/*
 * Immutable OKLCH color values and the definition types built from them. Base, hover, active and
 * disabled colors form a state group, a solid and a soft group form a mode, and a light and a dark
 * mode form a full definition. Every constructor validates eagerly, so any instance reachable
 * through these types has non-null parts and in-range components.
 */
using System;

namespace Cyriren.Presentation.Elements;

public sealed record OklchColor
{
    private readonly double _l;
    private readonly double _c;
    private readonly double _h;

    public OklchColor(double l, double c, double h)
    {
        // Lightness must lie in the closed range 0 to 1; NaN and infinities fail the IsFinite
        // check first.
        if (!double.IsFinite(l) || l < 0 || l > 1)
        {
            throw new ArgumentOutOfRangeException(nameof(l));
        }

        // Chroma has a lower bound of zero but no upper bound.
        if (!double.IsFinite(c) || c < 0)
        {
            throw new ArgumentOutOfRangeException(nameof(c));
        }

        // Hue is in degrees on a half-open range: 0 is accepted but 360 is rejected, so callers
        // must wrap 360 to 0.
        if (!double.IsFinite(h) || h < 0 || h >= 360)
        {
            throw new ArgumentOutOfRangeException(nameof(h));
        }

        _l = l;
        _c = c;
        _h = h;
    }

    public double L => _l;
    public double C => _c;
    public double H => _h;
}

public sealed class ThemeColorStates
{
    public ThemeColorStates(
        OklchColor @base,
        OklchColor hover,
        OklchColor active,
        OklchColor disabled)
    {
        // Each state is checked separately so the exception names the exact missing argument.
        Base = @base ?? throw new ArgumentNullException(nameof(@base));
        Hover = hover ?? throw new ArgumentNullException(nameof(hover));
        Active = active ?? throw new ArgumentNullException(nameof(active));
        Disabled = disabled ?? throw new ArgumentNullException(nameof(disabled));
    }

    public OklchColor Base { get; }
    public OklchColor Hover { get; }
    public OklchColor Active { get; }
    public OklchColor Disabled { get; }
}

public sealed class ThemeColorModeDefinition
{
    public ThemeColorModeDefinition(ThemeColorStates solid, ThemeColorStates soft)
    {
        Solid = solid ?? throw new ArgumentNullException(nameof(solid));
        Soft = soft ?? throw new ArgumentNullException(nameof(soft));
    }

    public ThemeColorStates Solid { get; }
    public ThemeColorStates Soft { get; }
}

public sealed class ThemeColorDefinition
{
    public ThemeColorDefinition(ThemeColorModeDefinition light, ThemeColorModeDefinition dark)
    {
        Light = light ?? throw new ArgumentNullException(nameof(light));
        Dark = dark ?? throw new ArgumentNullException(nameof(dark));
    }

    public ThemeColorModeDefinition Light { get; }
    public ThemeColorModeDefinition Dark { get; }
}
