namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Avatar shown as an image or as text, with colours, shape and size.
/// </summary>
internal class AvatarState : BaseViewState<AvatarState>
{
    public override ViewStateComponent Component => ViewStateComponent.Avatar;
    public string ImgSrc { get; set; }
    public string Text { get; set; }
    public string TextColor { get; set; }
    public string Color { get; set; }
    public AvatarShape Shape { get; set; }
    public AvatarSize Size { get; set; }

    /// <summary>
    /// Equality covers every visible field so any change triggers a re-render.
    /// </summary>
    protected override bool Equals(AvatarState other)
    {
        return ImgSrc == other.ImgSrc && Text == other.Text && TextColor == other.TextColor && Color == other.Color &&
               Shape == other.Shape && Size == other.Size && base.Equals(other);
    }
}
