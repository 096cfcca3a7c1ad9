using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// Divider between the items of the top bar.
/// </summary>
class ApplicationBarSeparatorComponent : BaseElementComponent<BarSeparator>
{
	public ApplicationBarSeparatorComponent(BarSeparator separator) : base(separator) { }

	protected override IViewState BuildViewState()
	{
		return new TopBarDividerState
		{
			Id = Id
		};
	}
}
