/*
 * Builds the view state for a page header. The title slot comes from a page-title child component
 * on content pages or from the tab panel on tab-selector pages. The right slot holds the close
 * button when it is visible. The content list holds the visible action, action-form and extra
 * panels. Only the title component is reported as a child, and the header's own Title element is
 * kept out of ordinary child rendering.
 */
using System.Collections.Generic;

using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components
{
	internal class ContentLayoutHeaderComponent : BaseComponent
	{
		readonly PageHeaderPanel _header;
		readonly PageTitleComponent _title;
		readonly ElementReference _tabs;

		public ContentLayoutHeaderComponent(PageHeaderPanel header)
			: base(GetViewId(header))
		{
			_header = header;

			if (_header.Parent is ContentPage page)
			{
				_title = new PageTitleComponent(page);
			}

			if (_header.Parent is TabSelectorPage)
			{
				_tabs= new ElementReference(_header.TabsPanel);
			}
		}

		/// <summary>
		/// Returns false for the header's Title element, because the title slot is filled from
		/// _title or _tabs instead.
		/// </summary>
		public override bool NeedRenderChildElement(Element element)
		{
			if (element == _header.Title)
			{
				return false;
			}
			return base.NeedRenderChildElement(element);
		}

		protected override IViewState BuildViewState()
		{
			return new ContentLayoutHeaderState
			{
				Id = Id,
				Title = GetTitleViewId(),
				RightContent = GetRightContentViewId(),
				Content = GetContent(),
			};
		}

		/// <summary>
		/// A visible title component takes precedence over the tabs, so on a page that set both,
		/// the tabs appear only while the title is hidden.
		/// </summary>
		private ViewId? GetTitleViewId()
		{
			if (_title != null && !_title.Hidden)
			{
				return _title.Id;
			}
			if(_tabs != null)
			{
				return _tabs.Id;
			}
			return null;
		}

		private ViewId? GetRightContentViewId()
		{
			if (_header.CloseButton.IsVisible())
			{
				return GetViewId(_header.CloseButton);
			}
			return null;
		}

		public override IEnumerable<BaseComponent> GetChildren()
		{
			if (_title != null && !_title.Hidden)
			{
				yield return _title;
			}
		}

		/// <summary>
		/// For the action-form panel, the id of its Form is listed rather than the panel's own id,
		/// and an empty result becomes null rather than an empty list.
		/// </summary>
		private List<ViewId> GetContent()
		{
			var result = new List<ViewId>();

			if (_header.ActionsPanel != null && _header.ActionsPanel.IsVisible())
			{
				result.Add(GetViewId(_header.ActionsPanel));
			}

			if (_header.ActionFormPanel != null && _header.ActionFormPanel.IsVisible())
			{
				result.Add(GetViewId(_header.ActionFormPanel.Form));
			}

			if (_header.ListExtraPanel != null && _header.ListExtraPanel.IsVisible())
			{
				result.Add(GetViewId(_header.ListExtraPanel));
			}

			if (result.Count != 0)
			{
				return result;
			}

			return null;
		}
	}
}
