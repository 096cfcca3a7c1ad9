using System.ComponentModel.DataAnnotations;

namespace Cyriren.Presentation.Elements;

internal sealed class FilterButton : PushButton
{
    public FilterButton()
    {
        // The filter button is shown with the Details icon.
        Icon = IconType.Details;
    }

    /// <summary>
    /// The marker that a filter is applied is the button's neutral attention dot.
    /// </summary>
    public bool Marker
    {
        get => Attention != ButtonAttentionIndicator.None;
        set => Attention = value ? ButtonAttentionIndicator.Neutral : ButtonAttentionIndicator.None;
    }
}
