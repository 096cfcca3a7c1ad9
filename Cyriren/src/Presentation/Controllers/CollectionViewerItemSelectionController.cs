/*
 * Opens a page for a collection viewer's selected item and clears the selection when that page
 * closes. Selecting an item calls CreateItemViewPageDelegate with the item's model and shows the
 * resulting page through the parent FormPage's navigation, tracking the page's Closed event. When
 * the delegate is absent, selection is disabled on the items view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers{
	class CollectionViewerItemSelectionController : Controller<CollectionViewer>{

		#region properties

		/// <summary>
		/// Only one child page is tracked; opening another one detaches from the previous page's
		/// Closed event.
		/// </summary>
		private Page _currentChildPage;

		private ItemsView ItemsView => Element.ItemsView;

		#endregion

		#region --life

		protected override void Start(){
			Track(() => ItemsView.SelectedItem, ProcessSelectedItem);
			InvokeAndTrack(() => Element.CreateItemViewPageDelegate, UpdateSelectionEnabling);
			RefreshSelection();
		}

		protected override void Finish(){
			if(_currentChildPage != null){
				_currentChildPage.Closed -= OnChildPageDisappeared;
			}
			_currentChildPage = null;
			base.Finish();
		}

		#endregion

		private void UpdateSelectedItem(){
			if(_currentChildPage == null){
				ItemsView.SelectedItem = null;
				return;
			}
			var cyrirenNavigationPage = Element.FindParent<CyrirenNavigationPage>();
			var sandwichNavigationPage = Element.FindParent<SandwichNavigationPage>();
			if(cyrirenNavigationPage == null){
				return;
			}
			var all = new List<Page>();
			if(cyrirenNavigationPage.LeftPage != null){
				all.Add(cyrirenNavigationPage.LeftPage);
			}
			all.AddRange(cyrirenNavigationPage.RightPages);
			// After a child page closes, the selection is cleared only when the enclosing
			// SandwichNavigationPage is the last page in the navigation stack; otherwise it is
			// kept.
			if(all.LastOrDefault() == sandwichNavigationPage){
				ItemsView.SelectedItem = null;
			}
		}

		private void RefreshSelection(){
			if(Element.CreateItemViewPageDelegate == null){
				Element.SelectedItem = null;
			}
			ProcessSelectedItem();
		}

		private void ProcessSelectedItem(){
			if(Element.CreateItemViewPageDelegate == null){
				Element.SelectedItem = null;
			}
			var parentNavigationPage = Element.FindParent<FormPage>();
			// Deselecting opens nothing and keeps the current child page tracked.
			if(ItemsView.SelectedItem == null){
				return;
			}
			if(_currentChildPage != null){
				_currentChildPage.Closed -= OnChildPageDisappeared;
			}
			_currentChildPage = Element.CreateItemViewPageDelegate?.Invoke(ItemsView.SelectedItem.Model);
			if(_currentChildPage != null){
				_currentChildPage.Closed += OnChildPageDisappeared;
				parentNavigationPage.Navigation.ShowPage(_currentChildPage);
			}
		}

		private void OnChildPageDisappeared(Object o, EventArgs e){
			if(_currentChildPage == null){
				return;
			}
			_currentChildPage.Closed -= OnChildPageDisappeared;
			_currentChildPage = null;
			UpdateSelectedItem();
		}

		private void UpdateSelectionEnabling(){
			Element.ItemsView.DisableSelection = Element.CreateItemViewPageDelegate == null;
		}

	}
}
