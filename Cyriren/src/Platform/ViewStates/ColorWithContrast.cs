/*
 * Value type pairing a main color string with a contrast color string, with equality and hashing
 * that both ignore letter case, so "#FFF" and "#fff" match. Strings and Color values convert to it
 * implicitly, taking white as the contrast.
 */
using System;
using Cyriren.Presentation.Elements;
using System.Diagnostics.CodeAnalysis;

namespace Cyriren.Platform.ViewStates
{
    internal struct ColorWithContrast : IEquatable<ColorWithContrast>
    {
        /// <summary>
        /// new ColorWithContrast() gives black on white, but default(ColorWithContrast) and fresh
        /// array slots skip this constructor and leave both strings null.
        /// </summary>
        public ColorWithContrast() : this("#000", "#fff")
        {
        }

        public ColorWithContrast(string main, string contrast = "#fff")
        {
            Main = main;
            Contrast = contrast;
        }

        public string Main { get; }

        public string Contrast { get; }

        public override bool Equals([NotNullWhen(true)] object obj)
        {
            if (obj is not ColorWithContrast other) return false;

            return Equals(other);
        }

        public bool Equals(ColorWithContrast other)
        {
            // Two null strings compare equal here, while a null and a non-null string do not.
            return string.Equals(Main, other.Main, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(Contrast, other.Contrast, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Hashes the strings case-insensitively, so colors differing only in case hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = new HashCode();
            hash.Add(Main, StringComparer.OrdinalIgnoreCase);
            hash.Add(Contrast, StringComparer.OrdinalIgnoreCase);
            return hash.ToHashCode();
        }

        public static implicit operator ColorWithContrast(string value) => new(value);

        /// <summary>
        /// A Color is turned into its HTML form through ToHtmlColor and paired with the default
        /// white contrast.
        /// </summary>
        public static implicit operator ColorWithContrast(Color value) => new(value.ToHtmlColor());
    }
}
