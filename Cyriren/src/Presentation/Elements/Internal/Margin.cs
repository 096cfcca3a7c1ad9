/*
 * Immutable four-sided spacing in integer units. IsDefault is true only when all four sides are
 * zero, and Equals compares the sides pairwise.
 */
using System;

namespace Cyriren.Presentation.Elements.Internal;

internal struct Margin:IEquatable<Margin>
{
    public readonly int Left, Top, Right, Bottom;
    public Margin(int left, int top, int right, int bottom)
    {
        Left = left;
        Top = top;
        Right = right;
        Bottom = bottom;
    }
    public bool IsDefault => Left == 0 && Right == 0 && Top == 0 && Bottom == 0;
    public bool Equals(Margin other)
    {
        return Left == other.Left && Right == other.Right && Top == other.Top && Bottom == other.Bottom;
    }
}
