/*
 * Immutable letter spacing measured in em, created only through Em, which rejects NaN and
 * infinities but accepts zero and negative values.
 */
using System;

namespace Cyriren.Presentation.Elements;

public readonly record struct LetterSpacing
{
    private readonly double _valueInEm;

    private LetterSpacing(double valueInEm)
    {
        _valueInEm = valueInEm;
    }

    public double ValueInEm => _valueInEm;

    public static LetterSpacing Em(double value)
    {
        if (!double.IsFinite(value))
        {
            throw new ArgumentOutOfRangeException(nameof(value), value, "Letter spacing must be finite.");
        }

        return new LetterSpacing(value);
    }
}
