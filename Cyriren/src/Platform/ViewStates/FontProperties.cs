using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ViewStates
{
    /// <summary>
    /// Every property is nullable; null means the value is not set here, so a partial font can stay
    /// silent on the rest.
    /// </summary>
    internal record FontProperties
    {
        public Color? Color { get; init; }
        public string? FontFamily { get; init; }
        public int? FontSize { get; init; }
        public int? FontWeight { get; init; }
        public string? FontStyle { get; init; }
        public string? FontStretch { get; init; }
        public string? LineHeight { get; init; } 
        public string? LetterSpacing { get; init; }
        public string? TextDecoration { get; init; }
        public string? TextTransform { get; init; }
        public string? TextIndent { get; init; }
        public string? TextShadow { get; init; }
        public string? WhiteSpace { get; init; }
    }
}
