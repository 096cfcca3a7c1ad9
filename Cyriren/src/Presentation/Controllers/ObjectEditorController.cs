/*
 * Opens an edit page when an object editor's item is hit and, when that page closes, applies its
 * outcome to the editor's Value. The Hit subscription moves to the new item whenever Element.Item
 * changes. A hit inside an active parent page creates a page through CreateItemPageDelegate, shows
 * it after the parent page and marks the item selected. Closing the page clears the selection and
 * sets Value according to the page's completion state.
 */
using System;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers{

	class ObjectEditorController : Controller<ObjectEditor>{

		private Item _item;

		private EditFormPage _currentChildPage;

		#region --life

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

		#endregion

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
			if(!CreateChildPage()){
				return;
			}
			ShowChildPage(_currentChildPage);
		}

		private void ShowChildPage(EditFormPage page){
			var parentPage = Element.FindParent<Page>();
			// ParentPage becomes null when the enclosing page is not an EditFormPage.
			page.ParentPage = parentPage as EditFormPage;
			parentPage.Navigation.ShowPageAfter(page);
			Element.Item.Selected = true;
		}

		private bool CreateChildPage(){
			if(_currentChildPage != null){
				_currentChildPage.Closed -= OnChildPageClosed;
			}
			// A null delegate or a null result leaves no page tracked, and the hit does nothing.
			_currentChildPage = Element.CreateItemPageDelegate?.Invoke();
			if(_currentChildPage != null){
				_currentChildPage.Closed += OnChildPageClosed;
			}
			return _currentChildPage != null;
		}

		private void OnChildPageClosed(Object sender, EventArgs e){
			var page = (EditFormPage)sender;
			page.Closed -= OnChildPageClosed;
			_currentChildPage = null;
			Element.Item.Selected = false;
			// Cancelling a create clears Value while cancelling an edit keeps it; a delete clears
			// Value, and a commit stores the page's model.
			if(page.CompletionState == EditFormCompletionState.Cancelled){
				if(page.EditMode == EditMode.Create){
					Element.Value = null;
				}
			}else if(page.CompletionState == EditFormCompletionState.Deleted){
				Element.Value = null;
			}else if(page.CompletionState == EditFormCompletionState.Commited){
				Element.Value = page.Model;
				// The item takes the committed model after a commit because the stored model may be
				// a different instance.
				Element.Item.Model = page.Model;
			}
		}

		private void OnItemPageDisappeared(Object sender, EventArgs e){
			(sender as Page).Closed -= OnItemPageDisappeared;
			Element.Item.Selected = false;
		}

	}
}
