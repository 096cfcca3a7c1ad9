namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Viewer for a PDF given by its source address.
/// </summary>
internal class PdfViewState : BaseViewState<PdfViewState>
{
    public override ViewStateComponent Component => ViewStateComponent.PdfView;

    public string Src { get; set; } = default!;

    protected override bool Equals(PdfViewState other)
    {
        return string.Equals(Src, other.Src) && base.Equals(other);
    }
}
