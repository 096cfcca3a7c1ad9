/*
 * Holds a pair of text prefixes for the start and end of a date range, with equality by exact
 * ordinal string comparison so culture never affects matching.
 */
using System;

namespace Cyriren.Platform.ViewStates
{
    internal struct DateRangePickerPrefix : IEquatable<DateRangePickerPrefix>
    {
        public DateRangePickerPrefix(string from, string to)
        {
            From = from;
            To = to;
        }

        public string From { get; private set; }

        public string To { get; private set; }

        public override int GetHashCode()
        {
            return HashCode.Combine(From, To);
        }

        public bool Equals(DateRangePickerPrefix other)
        {
            // Ordinal comparison is case-sensitive; two null values count as equal, but null and
            // an empty string do not.
            return string.Equals(From, other.From, StringComparison.Ordinal) && string.Equals(To, other.To, StringComparison.Ordinal);
        }

        public static readonly DateRangePickerPrefix Default = new("с ", "по ");
    }
}
