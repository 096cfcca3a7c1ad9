/*
 * Holds a line color and a content color as strings, with value equality that ignores letter case
 * in both. Equals and GetHashCode both use ordinal case-insensitive comparison, so instances that
 * compare equal also hash alike and behave consistently as dictionary or set keys. Implicit
 * conversions from a string or a Color set only the line color.
 */
using System;
using Cyriren.Presentation.Elements;
using System.Diagnostics.CodeAnalysis;

namespace Cyriren.Platform.ViewStates
{
    /// <summary>
    /// Default line and content greys; the single-string constructor and conversions keep the
    /// default content color.
    /// </summary>
    internal struct OutlinedColor : IEquatable<OutlinedColor>
    {
        public OutlinedColor() : this("#A3A3A3", "#858585")
        {
        }
        
        public OutlinedColor(string line, string content = "#858585")
        {
            Line = line;
            Content = content;
        }

        public string Line { get; }

        public string Content { get; }

        public override bool Equals([NotNullWhen(true)] object obj)
        {
            if (obj is not OutlinedColor other) return false;
            
            return Equals(other);
        }

        /// <summary>
        /// Hex strings compare ignoring case, matching "#a3a3a3" with "#A3A3A3".
        /// </summary>
        public bool Equals(OutlinedColor other)
        {
            return string.Equals(Line, other.Line, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(Content, other.Content, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            var hash = new HashCode();
            // Case-insensitive hashing must stay aligned with Equals, because hashing
            // case-sensitively would give different hashes to values that Equals treats as equal.
            hash.Add(Line, StringComparer.OrdinalIgnoreCase);
            hash.Add(Content, StringComparer.OrdinalIgnoreCase);
            return hash.ToHashCode();
        }

        public static implicit operator OutlinedColor(string value) => new(value);

        public static implicit operator OutlinedColor(Color value) => new(value.ToHtmlColor());
    }
}
