namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Paper layout that embeds an image next to its content.
/// </summary>
internal class PaperWithImageLayoutState : BaseContentState<PaperWithImageLayoutState>
{
    public override ViewStateComponent Component => ViewStateComponent.PaperWithImageLayout;

    public EmbeddedImage Image { get; set; } = default!;

    protected override bool Equals(PaperWithImageLayoutState other)
    {
        // The static object.Equals handles a null image on either side before calling the image's
        // own Equals.
        return Equals(Image, other.Image) && base.Equals(other);
    }
}
