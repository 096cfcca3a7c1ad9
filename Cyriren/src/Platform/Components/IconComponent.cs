/*
 * Builds the view state for a status icon element, converting the element's type for the view and
 * expressing its color either as a palette variant or as an explicit hex color. The two color
 * helpers complement each other. An icon of type None gets a transparent hex color and no variant.
 * Every other icon gets no hex color and a variant, which is null when the color is unmapped.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;
using StatusIcon = Cyriren.Presentation.Elements.StatusIcon;

namespace Cyriren.Platform.Components
{
    internal class IconComponent : BaseElementComponent<StatusIcon>
    {
        public IconComponent(StatusIcon icon) : base(icon)
        {
        }

        protected override IViewState BuildViewState()
        {
            return new IconState
            {
                Id = Id,
                ColorVariant = GetColor(),
                Type = Element.Type.ConvertToViewStateIconType(),
                Color = GetHexColor()
            };
        }

        /// <summary>
        /// A Null icon type gets no palette variant; unmapped colors also give null.
        /// </summary>
        private PaletteColorVariant? GetColor()
        {
            if (Element.Type == Cyriren.Presentation.Elements.IconType.None)
            {
                return null;
            }

            // For example, StatusIconColor.Warning gives PaletteColorVariant.Warning, while any
            // value outside the six listed cases falls through to null rather than throwing.
            return Element.Color switch
            {
                StatusIconColor.Success => PaletteColorVariant.Success,
                StatusIconColor.Warning => PaletteColorVariant.Warning,
                StatusIconColor.Danger => PaletteColorVariant.Danger,
                StatusIconColor.Primary => PaletteColorVariant.Primary,
                StatusIconColor.Secondary => PaletteColorVariant.Secondary,
                StatusIconColor.Default => PaletteColorVariant.Default,
                _ => null
            };
        }

        /// <summary>
        /// A Null icon type is drawn transparent; otherwise Color stays null and the palette
        /// variant decides.
        /// </summary>
        private string GetHexColor()
        {
            if (Element.Type == Cyriren.Presentation.Elements.IconType.None)
            {
                return Color.Transparent.ToHtmlColor();
            }

            return null;
        }
    }
}
