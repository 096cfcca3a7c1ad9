using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Describes the expandable content.
/// </summary>
internal class ExpandablePlateWithSummaryState : BaseContentState<ExpandablePlateWithSummaryState>
{
    /// <inheritdoc/>
    public override ViewStateComponent Component => ViewStateComponent.ExpandablePlateWithSummary;

    /// <summary>
    /// Gets summary title.
    /// </summary>
    [JsonPropertyName("title")]
    public string? Title { get; init; }

    /// <summary>
    /// Gets summary description.
    /// </summary>
    [JsonPropertyName("description")]
    public string? Description { get; init; }
    
    /// <summary>
    /// Gets description color appearance.
    /// </summary>
    [JsonPropertyName("descriptionColorVariant")]
    public TypographyColorVariant DescriptionColorVariant { get; init; } = TypographyColorVariant.Secondary;

    /// <summary>
    /// Gets parameter that defines description visibility.
    /// </summary>
    [JsonPropertyName("descriptionVisibility")]
    public ExpandableSummaryVisibility? DescriptionVisibility { get; init; }

    /// <summary>
    /// Gets summary badges.
    /// </summary>
    [JsonPropertyName("badges")]
    public ExpandableSummaryBadgeState[] Badges { get; init; } = Array.Empty<ExpandableSummaryBadgeState>();

    /// <summary>
    /// Gets parameter that defines badges visibility.
    /// </summary>
    [JsonPropertyName("badgesVisibility")]
    public ExpandableSummaryVisibility? BadgesVisibility { get; init; }

    /// <summary>
    /// Gets parameter that defines whether title will be dimming on collapsed expandable.
    /// </summary>
    [JsonPropertyName("dimTitleOnCollapse")]
    public bool DimTitleOnCollapse { get; init; }

    /// <summary>
    /// Gets expanded state.
    /// </summary>
    [JsonPropertyName("expanded")]
    public bool Expanded { get; init; }

    /// <inheritdoc/>
    protected override bool Equals(ExpandablePlateWithSummaryState other)
    {
        // Badges is non-null by default and compared with SequenceEqual, so order matters: the
        // same badges reordered make the state unequal.
        return Expanded.Equals(other.Expanded) &&
               string.Equals(Title, other.Title, StringComparison.Ordinal) &&
               string.Equals(Description, other.Description, StringComparison.Ordinal) &&
               Badges.SequenceEqual(other.Badges) &&
               DescriptionColorVariant.Equals(other.DescriptionColorVariant) &&
               DescriptionVisibility.Equals(other.DescriptionVisibility) &&
               BadgesVisibility.Equals(other.BadgesVisibility) &&
               DimTitleOnCollapse.Equals(other.DimTitleOnCollapse) &&
               base.Equals(other);
    }
}
