/*
 * Integer device-independent-pixel value. Equality compares the underlying int, ints convert to it
 * implicitly and back explicitly, and text sizes come from the registered IPointsConverter.
 */
using System;

namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Device-Indepedent-Pixels
    /// </summary>
    public struct Dip : IEquatable<Dip>
    {
        internal static Dip TextWidth(int charsCount, TextStyle textStyle)
        {
            // For example, TextWidth(10, style) asks the converter for the width of ten characters
            // in that style and casts the result to Dip.
            return (Dip)Service<IPointsConverter>.GetInstance().GetTextWidthInDips(charsCount, textStyle);
        }

        internal static Dip TextHeight(int rowsCount, TextStyle textStyle)
        {
            return (Dip)Service<IPointsConverter>.GetInstance().GetTextHeightInDips(rowsCount, textStyle);
        }


        /// <summary>
        /// int.MinValue is reserved for Unspecified, so an int with that value converts to a Dip
        /// equal to Unspecified.
        /// </summary>
        private readonly int Value;

        /// <summary>
        /// Значение не определено
        /// </summary>
        public static readonly Dip Unspecified = new Dip(int.MinValue);

        public override string ToString()
        {
            // Unspecified prints as a fixed text instead of the large negative number.
            if (this == Unspecified)
                return "Не определено";
            return Value.ToString();
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if ((obj is Dip) == false)
                return false;
            return Equals((Dip)obj);
        }

        public bool Equals(Dip other)
        {
            return Value == other.Value;
        }

        internal Dip(int value)
        {
            Value = value;
        }

        public static explicit operator int(Dip dip)
        {
            return dip.Value;
        }

        public static implicit operator Dip(int value)
        {
            return new Dip(value);
        }

        public static bool operator ==(Dip value1, Dip value2)
        {
            return value1.Value == value2.Value;
        }

        public static bool operator !=(Dip value1, Dip value2)
        {
            // The negation of the same int comparison, so ==, != and Equals always agree.
            return (value1.Value == value2.Value) == false;
        }
    }
}
