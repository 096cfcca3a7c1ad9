using System.Collections.Generic;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components
{
	internal sealed class CopyGuardDecorator : BaseContentComponent
	{
		/// <summary>
		/// Uses the id of the view bound to the element.
		/// </summary>
		public CopyGuardDecorator(Element element) : this(element.BindedView.Id) { }

		/// <summary>
		/// The guard gets its own encoded id derived from the view id, distinct from the guarded
		/// view.
		/// </summary>
		public CopyGuardDecorator(ViewId viewId) : base(IdEncoders.CopyGuard.Encode(viewId)) { }

		protected override IViewState BuildViewState(List<ViewId> content)
		{
			return new CopyGuardState()
			{
				Id = Id,
				Content = content
			};
		}
	}
}
