/*
 * Clamp helpers for double and int that limit a value to a range.
 */
using System;

namespace Cyriren.Presentation.Elements
{
    internal static class NumericExtensions
    {
        public static double Clamp(this double self, double min, double max)
        {
            // Example: 5.Clamp(0, 3) gives 3 and (-1).Clamp(0, 3) gives 0; if min exceeds max, the
            // result is max.
            return Math.Min(max, Math.Max(self, min));
        }

        public static int Clamp(this int self, int min, int max)
        {
            return Math.Min(max, Math.Max(self, min));
        }
    }
}
