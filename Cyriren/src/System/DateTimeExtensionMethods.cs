/*
 * Converts DateTime values to DateOnly, dropping the time of day; a null nullable input stays
 * null.
 */
using System;

namespace System;

public static class DateTimeExtensionMethods
{
    public static DateOnly ToDateOnly( this DateTime self )
    {
        return DateOnly.FromDateTime( self );
    }

    public static DateOnly? ToDateOnly( this DateTime? self )
    {
        if( self.HasValue )
            return DateOnly.FromDateTime( self.Value );

        return default;
    }
}
