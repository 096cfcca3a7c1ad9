/*
 * View state for an icon: its type, an optional palette color variant and a color string. Equality
 * checks all three and then the base state, and compares Color case-sensitively.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ViewStates
{
    internal class IconState : BaseViewState<IconState>
    {
        public override ViewStateComponent Component => ViewStateComponent.Icon;

        public PaletteColorVariant? ColorVariant { get; set; }

        public IconType Type { get; set; }

        public string Color { get; set; }

        protected override bool Equals(IconState other)
        {
            return Type.Equals(other.Type) &&
                   ColorVariant.Equals(other.ColorVariant) &&
                   string.Equals(Color, other.Color) &&
                   base.Equals(other);
        }
    }
}
