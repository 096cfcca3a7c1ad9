using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// A selected tag is shown active; the hint goes out through the tooltip layered over it.
/// </summary>
internal class TagComponent : BaseElementComponent<Tag>
{
    public TagComponent(Tag tag) : base(tag)
    {
    }

    protected override IViewState BuildViewState()
    {
        return new TagState
        {
            Id = Id,
            Text = Element.Text,
            Active = Element.Selected,
            Disabled = Element.IsVisibleAndDisabled()
        };
    }
}
