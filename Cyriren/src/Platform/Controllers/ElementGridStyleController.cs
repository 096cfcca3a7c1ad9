/*
 * Places an element in its parent's layout grid by decorating its component with a grid item
 * style. It starts only when the element has a component and its parent is a container with a
 * layout. The cell lookup runs inside the callback passed to Decorate, not when Start runs, and an
 * element with no cell gets no style.
 */
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Controllers;
using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;
using System.Linq;

namespace Cyriren.Platform.Controllers;

[RunsAfterAll]
internal class ElementGridStyleController : BindingController<View, Element>
{
	protected override bool CanStart => View.Component != null && Element.Parent is ContainerWithLayout;

	protected override void Start()
	{
		View.Component.Decorate(() =>
		{
			// Uses the first cell that holds this element; the result is null when the element is
			// not in the grid.
			var cell = (Element.Parent as ContainerWithLayout).Layout.Grid.Cells.FirstOrDefault(x => x.Element == Element);
			return cell == null ? null : new GridItemStyle
			{
				GridRowStart = cell.FromRow + 1,
				GridRowEnd = cell.ToRow + 2,
				GridColumnStart = cell.FromColumn * 2 + 1,
				GridColumnEnd = cell.ToColumn * 2 + 2,
				AlignSelf = GetAlignSelf(cell),
				JustifySelf = GetJustifySelf(cell)
			};
		});
	}

	ViewStates.GridItemsAlignment GetJustifySelf(GridCell cell)
	{
		return cell.HorizontalAlignment switch
		{
			HorizontalAlignment.Left => ViewStates.GridItemsAlignment.Start,
			HorizontalAlignment.Right => ViewStates.GridItemsAlignment.End,
			HorizontalAlignment.Center => ViewStates.GridItemsAlignment.Center,
			HorizontalAlignment.Stretch => ViewStates.GridItemsAlignment.Stretch,
			_ => ViewStates.GridItemsAlignment.Start
		};
	}

	/// <summary>
	/// Top, Bottom and Center map to Start, End and Center; every other value gives Start.
	/// </summary>
	ViewStates.GridItemsAlignment GetAlignSelf(GridCell cell)
	{
		return cell.VerticalAlignment switch
		{
			VerticalAlignment.Top => ViewStates.GridItemsAlignment.Start,
			VerticalAlignment.Bottom => ViewStates.GridItemsAlignment.End,
			VerticalAlignment.Center => ViewStates.GridItemsAlignment.Center,
			VerticalAlignment.Stretch => ViewStates.GridItemsAlignment.Start,
			_ => ViewStates.GridItemsAlignment.Start
		};
	}
}
