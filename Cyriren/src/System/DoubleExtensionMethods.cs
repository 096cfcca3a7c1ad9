/*
 * Clamps a value into the range min to max; when min exceeds max, max wins, so 5.Clamp(10, 3)
 * gives 3.
 */
namespace System;

internal static class DoubleExtensionMethods
{
    public static double Clamp( this double self, double min, double max )
    {
        return Math.Min( max, Math.Max( self, min ) );
    }

    public static int Clamp( this int self, int min, int max )
    {
        return Math.Min( max, Math.Max( self, min ) );
    }
}
