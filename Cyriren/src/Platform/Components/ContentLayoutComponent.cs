/*
 * Supplies the layout view state for content components: subclasses give the header view id, and
 * BuildViewState pairs it with the content view ids that the base class passes in.
 */
using System.Collections.Generic;

using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;
using DataRows = System.Collections.Generic.IReadOnlyList<System.Collections.Generic.IReadOnlyDictionary<string, object>>;

namespace Cyriren.Platform.Components
{
	internal abstract class ContentLayoutComponent : BaseContentComponent
	{
		public ContentLayoutComponent(ViewId viewId)
			: base(viewId)
		{
		}

		protected abstract ViewId? GetHeaderViewId();

		protected override IViewState BuildViewState(List<ViewId> content)
		{
			return new ContentLayoutState
			{
				Id = Id,
				Header = GetHeaderViewId(),
				Content = content,
			};
		}
	}
}
