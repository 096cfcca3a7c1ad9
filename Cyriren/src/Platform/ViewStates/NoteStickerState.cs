namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Note sticker; the colour defaults to Danger when it is not set.
/// </summary>
internal class NoteStickerState : BaseContentState<NoteStickerState>
{
    public override ViewStateComponent Component => ViewStateComponent.NoteSticker;

    public bool BottomDivider { get; set; }

    public ColorVariant ColorVariant { get; set; } = ColorVariant.Danger;

    /// <summary>
    /// Both the divider flag and the colour must match for the sticker to count as unchanged.
    /// </summary>
    protected override bool Equals(NoteStickerState other)
    {
        return BottomDivider.Equals(other.BottomDivider) &&
            ColorVariant.Equals(other.ColorVariant) &&
            base.Equals(other);
    }
}
