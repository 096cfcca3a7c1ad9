/*
 * A closed palette of named accent colours: the private constructor lets only the static fields
 * here create instances, and the class has no equality override, so instances compare by
 * reference. All lists the seventeen public colours in declaration order and leaves out the
 * internal NotSpecified.
 */
using System.Collections.ObjectModel;

namespace Cyriren.Presentation.Elements;

public sealed class AccentColor
{
    private AccentColor(Color color)
    {
        Color = color;
    }

    internal Color Color { get; }

    #region Values

    /// <summary>
    /// Internal fallback colour, not part of All.
    /// </summary>
    internal static readonly AccentColor NotSpecified = new(Color.FromHex("#3d3d3d"));
    public static readonly AccentColor Crimson = new(Color.FromHex("#d94c63"));
    public static readonly AccentColor Scarlet = new(Color.FromHex("#993d3d"));
    public static readonly AccentColor Red = new(Color.FromHex("#ff5722"));
    public static readonly AccentColor Orange = new(Color.FromHex("#f2920c"));
    public static readonly AccentColor Yellow = new(Color.FromHex("#e5bc17"));
    public static readonly AccentColor Coffee = new(Color.FromHex("#bf9973"));
    public static readonly AccentColor Brown = new(Color.FromHex("#996b3d"));
    public static readonly AccentColor Olive = new(Color.FromHex("#99993d"));
    public static readonly AccentColor Khaki = new(Color.FromHex("#6a7350"));
    public static readonly AccentColor Green = new(Color.FromHex("#6b993d"));
    public static readonly AccentColor Lime = new(Color.FromHex("#c0ca33"));
    public static readonly AccentColor Jade = new(Color.FromHex("#12b37d"));
    public static readonly AccentColor Cerulean = new(Color.FromHex("#508ab3"));
    public static readonly AccentColor Blue = new(Color.FromHex("#3d6b99"));
    public static readonly AccentColor LightBlue = new(Color.FromHex("#29b6f6"));
    public static readonly AccentColor Lavender = new(Color.FromHex("#595980"));
    public static readonly AccentColor Orchid = new(Color.FromHex("#805980"));

    /// <summary>
    /// Static initializers run in textual order, so All must stay below the colour fields or it
    /// would capture nulls. The list is wrapped read-only, so callers cannot add or remove entries.
    /// </summary>
    public static readonly IReadOnlyCollection<AccentColor> All = new ReadOnlyCollection<AccentColor>(new List<AccentColor>
    {
        Crimson, Scarlet, Red, Orange, Yellow, Coffee, Brown, Olive, Khaki, Green, Lime, Jade, Cerulean, Blue, LightBlue, Lavender, Orchid
    });

    #endregion
}
