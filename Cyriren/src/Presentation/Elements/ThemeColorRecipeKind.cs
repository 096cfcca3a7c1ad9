/*
 * Ways a theme color recipe is given: hue, seed, base colors or definition.
 */
namespace Cyriren.Presentation.Elements
{
    internal enum ThemeColorRecipeKind
    {
        Hue,
        Seed,
        BaseColors,
        Definition
    }
}
