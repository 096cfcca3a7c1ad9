using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

internal class RatingComponent : BaseElementComponent<Rating>
{
    public RatingComponent(Rating rating) : base(rating)
    {
    }

    protected override IViewState BuildViewState()
    {
        return new RatingState
        {
            Id = Id,
            Value = Element.Value,
            Readonly = Element.Readonly || Element.IsVisibleAndDisabled(),
            Max = Element.MaxValue
        };
    }
}
