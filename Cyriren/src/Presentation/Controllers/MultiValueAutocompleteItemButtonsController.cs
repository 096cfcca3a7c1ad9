using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers{
	/// <summary>
	/// Gives each chosen value of a multi-value autocomplete a remove button and, when the values
	/// may be ordered by hand, move up and move down buttons.
	/// </summary>
	class MultiValueAutocompleteItemButtonsController : Controller<Item>{

		private HoverButton _moveUpButton;

		private HoverButton _moveDownButton;

		private HoverButton _removeButton;

		#region properties

		private ItemsView ItemsView => Element.Parent as ItemsView;

		private MultiValueAutocomplete Control => ItemsView?.Parent as MultiValueAutocomplete;

		#endregion

		protected override bool CanStart => Control != null && Control.ItemsView == ItemsView;

		#region --life

		protected override void Start(){
			_moveUpButton = new HoverButton{Internal = true, Icon = Elements.IconType.ChevronUp, ActionDelegate = MoveUp};
			_moveDownButton = new HoverButton{Internal = true, Icon = Elements.IconType.ChevronDown, ActionDelegate = MoveDown};
			_removeButton = new HoverButton{Internal = true, Icon = Elements.IconType.Cross, ActionDelegate = RemoveValue};
			// Readonly changes and list changes both alter what each button may do, so either one
			// triggers a refresh.
			InvokeAndTrack(() => Control.Readonly, RefreshButtons);
			Track(ItemsView.Items, (IReadOnlyList<CollectionChange> _) => RefreshButtons());
			Element.SystemButtons.AddRange(_moveUpButton, _moveDownButton, _removeButton);
		}

		protected override void Finish(){
			Element.SystemButtons.Clear();
			base.Finish();
		}

		#endregion

		private void RefreshButtons(){
			if(Control == null){
				return;
			}
			_moveUpButton.Hidden = !CanOrder();
			_moveUpButton.Enabled = CanMoveUp();
			_moveDownButton.Hidden = !CanOrder();
			_moveDownButton.Enabled = CanMoveDown();
			_removeButton.Hidden = !CanRemoveValue();
		}

		#region actions

		private IList<object> GetValues(){
			return ((Control.Value as IEnumerable) ?? Array.Empty<object>()).Cast<object>().ToList();
		}

		private bool CanRemoveValue(){
			var index = GetIndex();
			if(index == -1){
				return false;
			}
			return !Control.Readonly && Control.CanRemove(Element.Model, index);
		}

		/// <summary>
		/// Finds the entry by Equals, so with duplicate models the first match is used for every
		/// duplicate.
		/// </summary>
		private int GetIndex(){
			return GetValues().IndexOf(Element.Model);
		}

		private bool CanOrder(){
			// A single entry has nothing to swap with, so ordering buttons hide.
			if(GetValues().Count <= 1){
				return false;
			}
			return !Control.Readonly && Control.AllowManualOrdering;
		}

		private bool CanMoveUp(){
			return GetIndex() > 0;
		}

		private bool CanMoveDown(){
			var index = GetIndex();
			return index != -1 && index < GetValues().Count - 1;
		}

		private void RemoveValue(){
			if(!CanRemoveValue()){
				return;
			}
			// A new list is built and assigned so the control sees a new value instead of an
			// in-place edit.
			var list = new List<object>(GetValues());
			list.RemoveAt(GetIndex());
			Control.Value = list;
		}

		private void MoveUp(){
			if(!CanMoveUp()){
				return;
			}
			var index = GetIndex();
			var list = new List<object>(GetValues());
			list.RemoveAt(index);
			list.Insert(index - 1, Element.Model);
			Control.Value = list;
		}

		private void MoveDown(){
			if(!CanMoveDown()){
				return;
			}
			var index = GetIndex();
			var list = new List<object>(GetValues());
			list.RemoveAt(index);
			list.Insert(index + 1, Element.Model);
			Control.Value = list;
		}

		#endregion

	}
}
