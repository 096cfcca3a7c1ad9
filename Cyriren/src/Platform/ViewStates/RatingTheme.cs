namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Color has no default and stays null unless set through an initializer.
/// </summary>
internal record RatingTheme
{
    public string Color { get; init; }
}
