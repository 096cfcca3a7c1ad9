/*
 * View state for a single plate action button, holding an icon and a disabled flag; two states are
 * equal when icon, flag and base state all match.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ViewStates
{
    internal class PlateActionState : BaseViewState<PlateActionState>
    {
        public override ViewStateComponent Component => ViewStateComponent.PlateAction;

        public bool Disabled { get; set; }

        public IconType Icon { get; set; }

        protected override bool Equals(PlateActionState other)
        {
            return Icon.Equals(other.Icon) &&
                   Disabled.Equals(other.Disabled) &&
                   base.Equals(other);
        }
    }
}
