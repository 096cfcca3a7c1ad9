/*
 * Drives a combo button's drop-down list: choosing an item in its items view hits that item's
 * button, and 100 ms later the selection is reset to null. Child buttons are started, subscribed
 * and copied into VisibleButtons whenever the Buttons collection changes or a child's Visibility
 * or Hidden changes. They are finished when removed from Buttons or when the controller finishes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Linq;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Controllers{

	class ComboButtonController : Controller<ComboButton>{

		#region --life

		private readonly List<Button> _buttons = new();

		protected override void Start(){
			Track(Element.Buttons, RefreshButtons);
			Track(() => Element.ItemsView.SelectedItemIndex, HitItemButton);
			Track(() => Element.ItemsView.SelectedItemIndex, ScheduleClearSelection);
			RefreshButtons();
		}

		protected override void Finish(){
			foreach(var button in _buttons){
				Unsubscribe(button);
				button.Finish();
			}
			_buttons.Clear();
			base.Finish();
		}

		#endregion

		private void HitItemButton(){
			if(!Element.ItemsView.SelectedItemIndex.HasValue){
				return;
			}
			var item = Element.ItemsView.SelectedItem as Item<ButtonBase>;
			if(item == null){
				return;
			}
			((IInteractive)item.Model).Hit();
		}

		private async void ScheduleClearSelection(){
			if(!Element.ItemsView.SelectedItemIndex.HasValue){
				return;
			}
			// Setting the index back to null afterwards triggers both trackers again, and both
			// return early on null.
			await Task.Delay(100);
			Element.ItemsView.SelectedItemIndex = null;
		}

		private void Subscribe(Button button){
			button.ActivityIndicator.PropertyChanged += OnChildButtonActivityChanged;
			button.PropertyChanged += OnChildButtonHiddenChanged;
		}

		private void Unsubscribe(Button button){
			button.ActivityIndicator.PropertyChanged -= OnChildButtonActivityChanged;
			button.PropertyChanged -= OnChildButtonHiddenChanged;
		}

		private void OnChildButtonActivityChanged(Object sender, PropertyChangedEventArgs e){}

		#region buttons

		private Boolean _refreshing;

		private void RefreshButtons(){
			if(_refreshing){
				return;
			}
			_refreshing = true;
			try{
				foreach(var button in _buttons){
					Unsubscribe(button);
				}
				// Only buttons no longer in Buttons are finished; every current button, including
				// those that stay, gets Start again below.
				foreach(var button in _buttons){
					if(!Element.Buttons.Contains(button)){
						button.Finish();
					}
				}
				_buttons.Clear();
				_buttons.AddRange(Element.Buttons);
				foreach(var button in _buttons){
					button.Start();
					Subscribe(button);
				}
				Element.VisibleButtons.ReplaceBy(Element.Buttons.Where(x => !x.IsHidden()).ToArray());
			}finally{
				_refreshing = false;
			}
		}

		private void OnChildButtonHiddenChanged(Object sender, PropertyChangedEventArgs e){
			if(e.PropertyName is "Visibility" or "Hidden"){
				RefreshButtons();
			}
		}

		#endregion

	}
}
