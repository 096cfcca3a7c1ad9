/*
 * Runs the filter panel of a search panel. Pushing the filter button builds the filter page on
 * demand, seeds its model from the page's applied FilterModel or else from the saved draft in
 * _filterModel, hides the result list and opens the panel. Releasing the button closes the panel
 * and restores the list. Search and Reset both end by releasing the button, and _searchStarted
 * tells CloseFilterPanel whether to keep the form as a draft or show the marker for an applied
 * filter. Deactivating the panel or pressing close discards both the applied filter and the draft.
 */
using System;
using Cyriren;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers
{
	class SearchPanelFilterController : ElementController<SearchPanel>
	{
		object _filterModel;
		bool _searchStarted;

		protected override void Bind()
		{
			Element.CloseButton.Click += OnCloseButtonClick;
			Element.FilterButton.ShowIfTrueOrHide(Element.FilterPanel.Enabled);
			Element.FilterPanel.Close();
			Track(() => Element.Active, UpdateControlsState);
			Track(() => Element.FilterButton.Pushed, OnFilterButtonStateChanged);

			// The marker shows that an applied filter exists.
			Element.FilterButton.Marker = Element.Page.FilterModel != null;
		}

		protected override void Unbind()
		{
			Element.CloseButton.Click -= OnCloseButtonClick;
			base.Unbind();
		}

		private void UpdateControlsState()
		{
			if (!Element.Active)
			{
				Element.FilterButton.Marker = false;
				if (Element.FilterPanel.Page != null)
					Element.FilterPanel.Page.Model = Element.FilterPanel.Page.CreateModel();
				Element.Page.FilterModel = null;
				_filterModel = null;
			}
		}

		private void OnFilterButtonStateChanged()
		{
			var filteringSettings = Element.Page;
			if (Element.FilterButton.Pushed)
			{
				if (Element.FilterPanel.Page == null)
				{
					// Without a delegate, or when it returns null, the button stays pushed and
					// nothing opens.
					var page = filteringSettings.CreateFilterPageDelegate?.Invoke();
					if (page == null)
						return;
					if (filteringSettings.FilterModel != null)
						page.Model = filteringSettings.FilterModel;
					else if(_filterModel != null)
						page.Model = _filterModel;
					_filterModel = page.Model;
					Element.FilterPanel.Page = page;
				}
				// The list is hidden only once there is a form to show in its place.
				Element.Page.ItemsContainer.Hide("filter panel state");
				Element.FilterButton.Marker = false;
				// These handlers are attached on each open and removed in CloseFilterPanel, which
				// runs while the page is still set.
				Element.FilterPanel.Page.SearchButton.Click += OnFilterSearchButtonClick;
				Element.FilterPanel.Page.ResetButton.Click += OnFilterResetButtonClick;
				Element.FilterPanel.Open();
			}
			else
				CloseFilterPanel();
		}

		private void CloseFilterPanel()
		{
			if (Element.FilterPanel.Page == null)
				return;
			Element.FilterPanel.Close();
			Element.FilterPanel.Page.SearchButton.Click -= OnFilterSearchButtonClick;
			Element.FilterPanel.Page.ResetButton.Click -= OnFilterResetButtonClick;
			Element.Page.ItemsContainer.ShowAndEnable("filter panel state");
			// Closing without Search or Reset keeps the form's current state as the draft for the
			// next open.
			if (!_searchStarted)
			{
				Element.FilterPanel.Page.UpdateModel();
				_filterModel = Element.FilterPanel.Page.Model;
			}
			else
			{
				_searchStarted = false;
				// After Search or Reset the marker follows the applied filter, for example off
				// after Reset because FilterModel is null.
				Element.FilterButton.Marker = Element.Page.FilterModel != null;
			}
			Element.FilterPanel.Page = null;
		}

		private void OnFilterSearchButtonClick(object sender, EventArgs e)
		{
			var filterModel = Element.FilterPanel.Page.CreateModel();
			Element.FilterPanel.Page.SetModel(filterModel, true);
			Element.FilterPanel.Page.UpdateModel();
			// The new model becomes the applied filter; releasing the button then closes the panel
			// with _searchStarted set.
			Element.Page.FilterModel = filterModel;
			_searchStarted = true;
			Element.FilterButton.Pushed = false;
		}

		private void OnFilterResetButtonClick(object sender, EventArgs e)
		{
			// Reset clears the form, the applied filter and the draft.
			Element.FilterPanel.Page.Model = Element.FilterPanel.Page.CreateModel();
			Element.Page.FilterModel = null;
			_searchStarted = true;
			Element.FilterButton.Pushed = false;
			_filterModel = null;
		}

		private void OnCloseButtonClick(object sender, EventArgs e)
		{
			Element.FilterButton.Marker = false;
			Element.FilterButton.Pushed = false;
			Element.FilterPanel.Page = null;
			Element.FilterPanel.Close();

			Element.Page.FilterModel = null;
			_filterModel = null;
		}
	}
}
