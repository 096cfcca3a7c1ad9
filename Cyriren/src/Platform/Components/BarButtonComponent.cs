/*
 * Turns a BarButton element into a top-bar item view state and maps its panel icon to a navigation
 * icon. The mapping matches enum member names case-insensitively and caches each result in a
 * static map shared by all instances. No icon, or a name with no match, falls back to Circle.
 */
using System;
using System.Collections.Generic;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components {
    class BarButtonComponent : BaseElementComponent<BarButton> {
        public BarButtonComponent(BarButton barButton)
            : base(barButton) {
        }

        protected override ViewStates.IViewState BuildViewState() {
            return new TopBarItemState { Id = Id, Icon = GetIcon(), Text = Element.Text, Selected = Element.Selected };
        }

        static readonly Dictionary<PanelIconType, NavigationIconType> _map = new Dictionary<PanelIconType, NavigationIconType>();

        NavigationIconType GetIcon() {
            if (Element.Icon == PanelIconType.None) {
                return NavigationIconType.Circle;
            }
            return ConvertIconType(Element.Icon);
        }

        static NavigationIconType ConvertIconType(PanelIconType iconType) {
            // The first lookup of each panel icon parses its name once and stores the outcome,
            // fallback included, so later calls skip parsing.
            return _map.GetOrAdd(iconType, x => Enum.TryParse(x.ToString(), true, out NavigationIconType ret) ? ret : NavigationIconType.Circle);
        }
    }
}
