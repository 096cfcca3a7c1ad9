namespace Cyriren.Platform.ViewStates;

/// <summary>
/// One radio option. Record equality compares every member by value, including the nested message.
/// </summary>
internal record RadioGroupItem
{
    public required string Value { get; init; }

    public required string Label { get; init; }

    public string? Description { get; init; }

    public bool Disabled { get; init; }

    public bool NowrapText { get; init; }

    public MessageVariant? Message { get; init; }

    public PaletteColorVariant? ColorVariant { get; init; }

    public TypographyColorVariant? TextColorVariant { get; init; }
}
