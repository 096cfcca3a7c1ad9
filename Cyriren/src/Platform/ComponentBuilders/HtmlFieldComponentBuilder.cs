using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

class HtmlFieldComponentBuilder : ComponentBuilder<HtmlField>
{
	protected override BaseComponent BuildComponent()
	{
		return new HtmlFieldComponent(Element);
	}

	/// <summary>
	/// Shows the Html as HtmlViewerComponent does.
	/// </summary>
	internal class HtmlFieldComponent : BaseElementComponent<HtmlField>
	{
		public HtmlFieldComponent(HtmlField htmlField) : base(htmlField)
		{
		}

		protected override IViewState BuildViewState()
		{
			return new HtmlState
			{
				Id = Id,
				// Null HTML is sent as an empty string.
				Value = Element.Html ?? string.Empty
			};
		}
	}
}
