/*
 * Describes how a theme color is to be produced, using one of four recipes: a hue angle, a seed
 * color, a pair of light and dark base colors, or a full explicit definition. Each static factory
 * validates its input and fills only the properties of its own recipe, leaving the rest null.
 * RecipeKind tells consumers which properties to read.
 */
using System;

namespace Cyriren.Presentation.Elements;

public sealed class ThemeColor
{
    private ThemeColor(
        ThemeColorRecipeKind recipeKind,
        double? hue = null,
        Color? seed = null,
        Color? lightBase = null,
        Color? darkBase = null,
        ThemeColorDefinition? definition = null)
    {
        RecipeKind = recipeKind;
        Hue = hue;
        Seed = seed;
        LightBase = lightBase;
        DarkBase = darkBase;
        Definition = definition;
    }

    internal ThemeColorRecipeKind RecipeKind { get; }
    internal double? Hue { get; }
    internal Color? Seed { get; }
    internal Color? LightBase { get; }
    internal Color? DarkBase { get; }
    internal ThemeColorDefinition? Definition { get; }

    public static ThemeColor FromHue(double hue)
    {
        // Same half-open degree range as the OklchColor hue: 0 is allowed, 360 is rejected.
        if (!double.IsFinite(hue) || hue < 0 || hue >= 360)
        {
            throw new ArgumentOutOfRangeException(nameof(hue));
        }

        return new ThemeColor(ThemeColorRecipeKind.Hue, hue: hue);
    }

    public static ThemeColor FromSeed(Color seed)
    {
        ValidateOpaque(seed, nameof(seed));
        return new ThemeColor(ThemeColorRecipeKind.Seed, seed: seed);
    }

    public static ThemeColor FromBaseColors(Color light, Color dark)
    {
        ValidateOpaque(light, nameof(light));
        ValidateOpaque(dark, nameof(dark));
        return new ThemeColor(ThemeColorRecipeKind.BaseColors, lightBase: light, darkBase: dark);
    }

    public static ThemeColor FromDefinition(ThemeColorDefinition definition)
    {
        ArgumentNullException.ThrowIfNull(definition);
        return new ThemeColor(ThemeColorRecipeKind.Definition, definition: definition);
    }

    /// <summary>
    /// Rejects a null color and any color whose Transparency is not 255, so seeds and base colors
    /// must be fully opaque.
    /// </summary>
    private static void ValidateOpaque(Color color, string parameterName)
    {
        ArgumentNullException.ThrowIfNull(color, parameterName);
        if (color.Transparency != 255)
        {
            throw new ArgumentException("Color must be opaque.", parameterName);
        }
    }
}
