using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

class IndicatorCounterComponentBuilder : ComponentBuilder<IndicatorCounter>
{
	protected override BaseComponent BuildComponent()
	{
		return new IndicatorCounterComponent(Element);
	}

	/// <summary>
	/// A counter on its own, as a badge with its number; the levels colour it as a navigation
	/// button colours its counter (High as Primary, Low as Secondary), None stays Default.
	/// </summary>
	internal class IndicatorCounterComponent : BaseElementComponent<IndicatorCounter>
	{
		public IndicatorCounterComponent(IndicatorCounter counter) : base(counter)
		{
		}

		protected override IViewState BuildViewState()
		{
			return new BadgeState
			{
				Id = Id,
				Text = Element.Value.ToString(),
				ColorVariant = Element.IndicatorLevel switch
				{
					IndicatorLevel.High => PaletteColorVariant.Primary,
					IndicatorLevel.Low => PaletteColorVariant.Secondary,
					_ => PaletteColorVariant.Default
				}
			};
		}
	}
}
