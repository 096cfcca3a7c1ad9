using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

class BadgeComponentBuilder : ComponentBuilder<Badge>
{
	protected override BaseComponent BuildComponent()
	{
		var viewId = View.Id;
		var component = new BadgeComponent(this.Element);
		// The tooltip is layered over the badge.
		return new LayersDecorator(component, new TooltipComponent(viewId, this.Element));
	}

	internal class BadgeComponent : BaseElementComponent<Badge>
	{
		public BadgeComponent(Badge badge) : base(badge)
		{
		}

		protected override IViewState BuildViewState()
		{
			return new BadgeState
			{
				Id = Id,
				Text = Element.Text,
				ColorVariant = Element.Color switch
				{
					BadgeColor.Primary => PaletteColorVariant.Primary,
					BadgeColor.Secondary => PaletteColorVariant.Secondary,
					BadgeColor.Success => PaletteColorVariant.Success,
					BadgeColor.Warning => PaletteColorVariant.Warning,
					BadgeColor.Danger => PaletteColorVariant.Danger,
					_ => PaletteColorVariant.Default
				}
			};
		}
	}
}
