namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Text and variants are init-only, so a changed typography needs a new state object.
/// </summary>
class TypographyState : BaseViewState<TypographyState> {
    public override ViewStateComponent Component => ViewStateComponent.Typography;

    public          string                  Text         { get; init; }
    public          TypographyVariant       Variant      { get; init; }
    public          TypographyColorVariant? ColorVariant { get; init; }

    /// <summary>
    /// A null colour variant equals only another null, so clearing the colour counts as a change.
    /// </summary>
    protected override bool Equals(TypographyState other) => string.Equals(Text, other.Text, StringComparison.Ordinal) &&
                                                             Variant.Equals(other.Variant)                              &&
                                                             ColorVariant.Equals(other.ColorVariant)                    &&
                                                             base.Equals(other);
}
