/*
 * Theme options holding primary and secondary text colors, defaulting to black and translucent
 * black; equality ignores letter case, so "RGBA(0,0,0,0.48)" equals the default secondary.
 */
using System;

namespace Cyriren.Platform.ViewStates
{
    internal class TypographyColorOptions : ThemeOptions<TypographyColorOptions>
    {
        public string Primary { get; set; } = "#000";

        public string Secondary { get; set; } = "rgba(0,0,0,0.48)";

        protected override bool Equals(TypographyColorOptions other)
        {
            return string.Equals(Primary, other.Primary, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(Secondary, other.Secondary, StringComparison.OrdinalIgnoreCase);
        }
    }
}
