/*
 * String helpers for culture-aware formatting, null-tolerant checks, parsing that returns zero, a
 * default or null instead of throwing, and truncation to a length with an optional suffix. The
 * decimal and double parsers accept either a comma or a dot as the decimal mark, because they
 * rewrite both to the current culture's separator before parsing.
 */
using System.ComponentModel;
using System.Globalization;

namespace System;

[ EditorBrowsable( EditorBrowsableState.Never ) ]
public static class StringExtensionMethods
{
    public static string FormatWith( this string str, params object[] args )
    {
        // Uses the current culture, so number and date placeholders follow the user's regional
        // settings.
        return string.Format( CultureInfo.CurrentCulture, str, args );
    }

    public static bool IsNullOrEmpty( this string str )
    {
        return string.IsNullOrEmpty(str);
    }

    public static bool IsNullOrWhiteSpace( this string str )
    {
        return string.IsNullOrWhiteSpace( str );
    }

    public static DateTime ParseToDateOrDefault( this string str )
    {
        // TryParse uses the current culture; a null or unparsable string yields default, which for
        // DateTime is DateTime.MinValue.
        if( DateTime.TryParse( str, out DateTime result ) )
            return result;

        return default;
    }

    public static DateTime? ParseToDateOrNull( this string str )
    {
        if( DateTime.TryParse( str, out DateTime result ) )
            return result;

        return default;
    }

    public static long ParseToLongOrDefault( this string str )
    {
        if( long.TryParse( str, out long result ) )
            return result;

        return default;
    }

    public static long? ParseToLongOrNull( this string str )
    {
        if( long.TryParse( str, out long result ) )
            return result;

        return default;
    }

    public static int ParseToIntOrDefault( this string str )
    {
        if( Int32.TryParse( str, out int result ) )
            return result;

        return default;
    }

    public static int? ParseToIntOrNull( this string str )
    {
        if( Int32.TryParse( str, out int result ) )
            return result;

        return default;
    }

    public static decimal ParseToDecimalOrDefault( this string str )
    {
        if( str == null )
            return default;

        // Example: under a culture whose currency decimal separator is a comma, "12.5" becomes
        // "12,5" and parses as 12.5.
        str = str.Replace( ",", CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator );
        str = str.Replace( ".", CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator );
        // Spaces are removed, so "1 000" becomes "1000"; only this variant has this step.
        str = str.Replace( " ", "" );

        if( decimal.TryParse( str, out decimal result ) )
            return result;

        return default;
    }

    public static decimal? ParseToDecimalOrNull( this string str )
    {
        if( str == null )
            return null;

        str = str.Replace( ",", CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator );
        str = str.Replace( ".", CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator );

        if( decimal.TryParse( str, out var result ) )
            return result;

        return default;
    }

    public static double ParseToDoubleOrDefault( this string str )
    {
        if( str == null )
            return 0;

        // Uses the number separator rather than the currency separator, so double parsing can
        // differ from decimal parsing in cultures where the two separators differ.
        str = str.Replace( ",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator );
        str = str.Replace( ".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator );

        if( double.TryParse( str, out double result ) )
            return result;

        return default;
    }

    public static double? ParseToDoubleOrNull( this string str )
    {
        if( str == null )
            return null;

        str = str.Replace( ",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator );
        str = str.Replace( ".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator );

        if( double.TryParse( str, out double result ) )
            return result;

        return default;
    }

    public static string Truncate( this string str, int length, bool addElipsis=true )
    {
        // The length limit includes the suffix, so one character is reserved for it; for example,
        // "abcdef".Truncate(4) keeps "abc" and appends the suffix, four characters in all.
        var newLength = length;

        if( addElipsis )
            newLength -=1;

        if( newLength < 0 )
            newLength = 0;

        // Null input is treated as empty and returned as an empty string.
        str = str ?? string.Empty;

        if( str.Length <= length )
            return str;

        if( addElipsis )
        {
            return str.Substring( 0, newLength ) + "�";
        }
        else 
        {
            return str.Substring( 0, length );
        }            
    }
}
