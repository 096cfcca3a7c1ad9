using System;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers{

	/// <summary>
	/// A hit on the field's item opens the item page after the current page; the item stays
	/// selected while that page is open.
	/// </summary>
	class ItemFieldController : Controller<ItemField>{

		private Item _item;

		private Page _currentChildPage;

		protected override void Start(){
			InvokeAndTrack(() => Element.Item, SubscribeItemClick);
		}

		protected override void Finish(){
			if(_currentChildPage != null){
				_currentChildPage.Closed -= OnChildPageClosed;
			}
			_currentChildPage = null;
			if(_item != null){
				_item.Hit -= OnItemClick;
			}
			_item = null;
			base.Finish();
		}

		private void SubscribeItemClick(){
			if(_item != null){
				_item.Hit -= OnItemClick;
			}
			_item = Element.Item;
			if(_item != null){
				_item.Hit += OnItemClick;
			}
		}

		private void OnItemClick(Object sender, EventArgs args){
			if(!IsStarted){
				return;
			}
			var parentPage = Element.FindParent<Page>();
			if(parentPage == null || !parentPage.Active){
				return;
			}
			if(_currentChildPage != null){
				_currentChildPage.Closed -= OnChildPageClosed;
			}
			// No page is opened when there is no delegate or it returns null.
			_currentChildPage = Element.CreateItemPageDelegate?.Invoke();
			if(_currentChildPage == null){
				return;
			}
			_currentChildPage.Closed += OnChildPageClosed;
			parentPage.Navigation.ShowPageAfter(_currentChildPage);
			_item.Selected = true;
		}

		private void OnChildPageClosed(Object sender, EventArgs e){
			var page = (Page)sender;
			page.Closed -= OnChildPageClosed;
			if(page == _currentChildPage){
				_currentChildPage = null;
			}
			if(Element.Item != null){
				Element.Item.Selected = false;
			}
		}
	}
}
