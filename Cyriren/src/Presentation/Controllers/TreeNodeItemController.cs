/*
 * Binds a tree node item's view to its model: the expand button calls the model's switch delegate,
 * while indent, indicator style and icon follow the model.
 */
namespace Cyriren.Presentation.Controllers;
class TreeNodeItemController : Controller<TreeNodeItem>
{
	protected override void Start()
	{
		Element.Indicator.ExpandButton.AsyncActionDelegate = () => Element.Model.TrySwitchExpandedStateDelegate?.Invoke();

		var model = Element.Model;
		InvokeAndTrack(() => model.IndentLevel, () => Element.Indent.Level = model.IndentLevel);
		InvokeAndTrack(() => model.IndicatorStyle, () => Element.Indicator.Style = model.IndicatorStyle);
		InvokeAndTrack(() => model.Icon, () => Element.Indicator.NodeIcon = model.Icon);
	}
}
