/*
 * Builds a plate's view state from a single grid child made from the Item, flags from its
 * selection, hit-testing and visibility, and the view ids of its visible action buttons; Hidden
 * exposes the item's hidden status.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;
using System.Collections.Generic;
using System.Linq;

namespace Cyriren.Platform.Components
{
    internal class PlateComponent : BaseContentComponent, IHidableComponent
    {
        private readonly Item _item;

        private static readonly ViewStateEventType[] _expectedEventTypes = new[]
        {
            ViewStateEventType.Click,
            ViewStateEventType.MouseEnter,
            ViewStateEventType.MouseLeave
        };

        public PlateComponent(Item item) : base(GetViewId(item))
        {
            _item = item;

            AddContent(new BaseComponent[]{new GridComponent(item)});
        }

        public bool Hidden => IsHiddenElement(_item);

        protected override IViewState BuildViewState(List<ViewId> content)
        {
            // Actions is null when the item has no action buttons, but an empty list when it has
            // buttons and none is visible; each visible button is referenced by its view id.
            // Unlike the menu item, Selected ignores highlighting, and actions start hidden.
            return new PlateState
            {
                Id = Id,
                ExpectedEventTypes = _expectedEventTypes,
                Selected = _item.Selected,
                Readonly = !_item.Hittable || _item.IsVisibleAndDisabled(),
                Content = content,
                HideActionsByDefault = true,
                Actions = _item.ActionButtons.Count == 0
                    ? null
                    : _item.ActionButtons
                        .Where(x => x.IsVisible())
                        .Select(x => GetViewId(x))
                        .ToList()
            };
        }
    }
}
