namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Record, so ranges compare by value, including ColorVariant and Disabled.
/// </summary>
internal record CalendarDateRange
{
    public DateTime From { get; init; }
    public DateTime To { get; init; }
    public ColorVariant? ColorVariant { get; init; }
    public bool Disabled { get; init; }
}
