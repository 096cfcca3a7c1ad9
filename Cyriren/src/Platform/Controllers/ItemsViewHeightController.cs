/*
 * Limits an items view to a height of 300px when it sits inside an item selector input or a combo
 * button, by decorating its component with a max-height style.
 */
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Controllers;

[RunsAfterAll]
internal class ItemsViewHeightController : BindingController<View, ItemsView>
{
	protected override bool CanStart => Element.FindParent<ItemSelectorInput>() != null
	                                    || Element.FindParent<ComboButton>() != null;

	protected override void Start()
	{
		View.Component.Decorate(() =>
		{
			var style = new Style();
			style.SetProperty("max-height", "300px");
			return style;
		});
	}
}
