namespace Cyriren.Platform.ViewStates;

/// <summary>
/// A text message with a colour; record equality compares both by value.
/// </summary>
internal record MessageVariant
{
    public required string Text { get; init; }

    public ColorVariant Color { get; init; }
}
