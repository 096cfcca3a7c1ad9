/*
 * Maps a HoverButton to a PlateActionState holding the button's icon converted to a view-state
 * icon type and a Disabled flag that is true only when the button is visible but disabled.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components
{
    internal class PlateActionComponent : BaseElementComponent<HoverButton>
    {
        public PlateActionComponent(HoverButton button) : base(button)
        {
        }

        protected override IViewState BuildViewState()
        {
            return new PlateActionState
            {
                Id = Id,
                Icon = Element.Icon.ConvertToViewStateIconType(),
                Disabled = Element.IsVisibleAndDisabled()
            };
        }
    }
}
