/*
 * String helpers that format with the current culture and parse dates and numbers without
 * throwing. On failure the OrDefault methods return zero or an empty DateTime, and the OrNull
 * methods return null. Before parsing, the decimal and double parsers rewrite both ',' and '.' to
 * the current culture's decimal separator, so either mark is accepted as the decimal point.
 * Truncate shortens text to a length, optionally ending with an ellipsis character that counts
 * toward that length.
 */
using System.ComponentModel;
using System.Globalization;

namespace System
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class StringExtentionMethods
    {
        /// <summary>
        /// Numbers and dates in args are formatted by the current culture, and a format item with
        /// no matching argument throws FormatException.
        /// </summary>
        public static string FormatWith(this string str, params object[] args)
        {
            return string.Format(CultureInfo.CurrentCulture, str, args);
        }

        public static bool IsNullOrEmpty(this string str)
        {
            return string.IsNullOrEmpty(str);
        }

        public static bool IsNullOrWhiteSpace(this string str)
        {
            return string.IsNullOrWhiteSpace(str);
        }

        /// <summary>
        /// Parsing follows the current culture; a null, empty or unparseable string yields new
        /// DateTime(), which is DateTime.MinValue.
        /// </summary>
        public static DateTime ParseToDateOrDefault(this string str)
        {
            if (DateTime.TryParse(str, out var result))
            {
                return result;
            }

            return new DateTime();
        }

        public static DateTime? ParseToDateOrNull(this string str)
        {
            if (DateTime.TryParse(str, out var result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// A failed parse returns 0, including null, whitespace or a value outside the long range,
        /// so a real 0 looks the same as a failure; the OrNull variant tells them apart.
        /// </summary>
        public static long ParseToLongOrDefault(this string str)
        {
            if (long.TryParse(str, out var result))
            {
                return result;
            }

            return 0;
        }

        public static long? ParseToLongOrNull(this string str)
        {
            if (long.TryParse(str, out var result))
            {
                return result;
            }

            return null;
        }

        public static int ParseToIntOrDefault(this string str)
        {
            if (int.TryParse(str, out var result))
            {
                return result;
            }

            return 0;
        }
        
        public static int? ParseToIntOrNull(this string str)
        {
            if (int.TryParse(str, out var result))
            {
                return result;
            }

            return null;
        }

        public static decimal ParseToDecimalOrDefault(this string str)
        {
            if (str == null)
            {
                return 0m;
            }

            // Both marks map to the culture's currency decimal separator, so input with two marks,
            // such as "1,234.5", ends up with two separators, fails to parse and returns 0.
            str = str.Replace(",", NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator);
            str = str.Replace(".", NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator);

            // убираем,если есть, разделитель тысяч
            str = str.Replace(" ", "");

            if (decimal.TryParse(str, out var result))
            {
                return result;
            }

            return 0m;
        }
        
        /// <summary>
        /// Unlike ParseToDecimalOrDefault, spaces are not stripped here before parsing.
        /// </summary>
        public static decimal? ParseToDecimalOrNull(this string str)
        {
            if (str == null)
            {
                return null;
            }

            str = str.Replace(",", NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator);
            str = str.Replace(".", NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator);

            if (decimal.TryParse(str, out var result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// The double parsers use NumberDecimalSeparator rather than the currency separator used by
        /// the decimal parsers, and some cultures define these differently.
        /// </summary>
        public static double ParseToDoubleOrDefault(this string str)
        {
            if (str == null)
            {
                return 0;
            }

            str = str.Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            str = str.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);

            if (double.TryParse(str, out var result))
            {
                return result;
            }

            return 0;
        }
        
        public static double? ParseToDoubleOrNull(this string str)
        {
            if (str == null)
            {
                return null;
            }

            str = str.Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            str = str.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);

            if (double.TryParse(str, out var result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// One character is reserved for the ellipsis. Truncate("abcdef", 4) returns "abc…" (four
        /// characters), and with addElipsis false it returns "abcd". Text no longer than length
        /// comes back unchanged, null becomes empty, and length 0 with an ellipsis turns "abc" into
        /// just "…".
        /// </summary>
        public static string Truncate(this string str, int length, bool addElipsis = true)
        {
            var limit = length;
            if (addElipsis) limit--;
            if (limit < 0) limit = 0;
            str = str ?? string.Empty;

            if (str.Length <= length) return str;
            return addElipsis ? str.Substring(0, limit) + "…" : str.Substring(0, length);
        }
    }
}
