/*
 * Gives each item of a collection editor move-up, move-down and remove buttons that rewrite the
 * editor's Value. The item's position comes from an equality search for its model in Value, read
 * as an array. Each action copies Value into a new list, changes that list and assigns it back to
 * Value. The buttons' hidden and enabled states are recalculated when the editor's Readonly
 * changes or the items view's items change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers{
	class CollectionEditorItemButtonsController : Controller<Item>{

		private HoverButton _moveUpButton;

		private HoverButton _moveDownButton;

		private HoverButton _removeButton;

		#region properties

		private ItemsView ItemsView => Element.Parent as ItemsView;

		private CollectionEditor Control => ItemsView?.Parent as CollectionEditor;

		#endregion

		/// <summary>
		/// Starts only for items whose parent is an ItemsView inside a CollectionEditor.
		/// </summary>
		protected override bool CanStart => Control != null;

		#region --life

		protected override void Start(){
			_moveUpButton = new HoverButton{Internal = true, Icon = Elements.IconType.ChevronUp, ActionDelegate = MoveUp};
			_moveDownButton = new HoverButton{Internal = true, Icon = Elements.IconType.ChevronDown, ActionDelegate = MoveDown};
			_removeButton = new HoverButton{Internal = true, Icon = Elements.IconType.Cross, ActionDelegate = RemoveValue};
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

		private bool CanRemoveValue(){
			if(GetIndex() == -1){
				return false;
			}
			return !Control.Readonly && Control.AllowDeleteItems;
		}

		/// <summary>
		/// Linear scan with Equals, so when several models are equal, the first match's index is
		/// used.
		/// </summary>
		private int GetIndex(){
			var array = Control.Value as Array;
			for(var i = 0; i < array.Length; i++){
				if(Equals(Element.Model, array.GetValue(i))){
					return i;
				}
			}
			return -1;
		}

		private bool CanOrder(){
			// A value with one element has nothing to reorder, so both arrow buttons hide.
			if((Control.Value as Array).Length == 1){
				return false;
			}
			return !Control.Readonly && Control.AllowOrderItems;
		}

		private bool CanMoveUp(){
			return GetIndex() > 0;
		}

		private bool CanMoveDown(){
			// For a three-element value, index 2 gives 2 < 2, which is false, so the last item
			// cannot move down.
			return GetIndex() < (Control.Value as Array).Length - 1;
		}

		private void RemoveValue(){
			if(Control.Value == null){
				return;
			}
			var list = new List<object>((Control.Value as IEnumerable).Cast<object>());
			var index = GetIndex();
			// Index -1 means the model is no longer in the value.
			if(index < 0 || list.Count <= index){
				return;
			}
			list.RemoveAt(index);
			Control.Value = list;
		}

		private void MoveUp(){
			if(Control.Value == null || !CanMoveUp()){
				return;
			}
			var index = GetIndex();
			if(index == 0){
				return;
			}
			var list = new List<object>((Control.Value as IEnumerable).Cast<object>());
			list.RemoveAt(index);
			// Reinserting the model one slot earlier swaps it with the item above: [a,b,c] with b
			// at index 1 becomes [a,c], then [b,a,c].
			list.Insert(index - 1, Element.Model);
			Control.Value = list;
		}

		private void MoveDown(){
			if(Control.Value == null || !CanMoveDown()){
				return;
			}
			var list = new List<object>((Control.Value as IEnumerable).Cast<object>());
			var index = GetIndex();
			if(index < 0 || index >= list.Count - 1){
				return;
			}
			list.RemoveAt(index);
			list.Insert(index + 1, Element.Model);
			Control.Value = list;
		}

		#endregion

	}
}
