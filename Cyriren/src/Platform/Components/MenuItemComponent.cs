/*
 * Builds the view state for a menu item from a single grid child made from the same Item, plus
 * flags taken from the item's selection, highlight, hit-testing and visibility; Hidden exposes the
 * item's hidden status through IHidableComponent.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;
using System.Collections.Generic;

namespace Cyriren.Platform.Components
{
    internal class MenuItemComponent : BaseContentComponent, IHidableComponent
    {
        private readonly Item _item;

        /// <summary>
        /// One static array is shared by every menu item state.
        /// </summary>
        private static readonly ViewStateEventType[] _expectedEventTypes = new[]
        {
            ViewStateEventType.Click,
            ViewStateEventType.MouseEnter,
            ViewStateEventType.MouseLeave
        };

        public MenuItemComponent(Item item) : base(GetViewId(item))
        {
            _item = item;

            AddContent(new BaseComponent[]{new GridComponent(item)});
        }

        public bool Hidden => IsHiddenElement(_item);

        protected override IViewState BuildViewState(List<ViewId> content)
        {
            // A highlighted item reports Selected even when not selected; Readonly is set when the
            // item cannot be hit or is visible but disabled.
            return new MenuItemState
            {
                Id = Id,
                ExpectedEventTypes = _expectedEventTypes,
                Selected = _item.Selected || _item.Highlighted,
                Readonly = !_item.Hittable || _item.IsVisibleAndDisabled(),
                Content = content
            };
        }
    }
}
