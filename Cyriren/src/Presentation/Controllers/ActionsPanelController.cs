/*
 * Keeps an actions panel's derived button state in step with its internal, regular and collapsed
 * button collections and with each button's Visibility or Hidden changes. On each change,
 * UpdateButtons refills the overflow button from the collapsed buttons, gives the panel's page to
 * the buttons that take one, and hides or shows a lone search button. It then resubscribes to
 * every button and refreshes VisibleButtons. Each button clears the panel's ErrorMessage before it
 * runs its action, and a failed action is turned into a new ErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers{
	class ActionsPanelController : Controller<ActionsPanel>{

		private readonly List<ButtonBase> _buttons = new();

		/// <summary>
		/// Hiding or showing buttons inside UpdateButtons raises PropertyChanged on them, which
		/// would call UpdateButtons again; this flag makes that nested call return at once.
		/// </summary>
		private Boolean _refreshing;

		#region --life

		protected override void Start(){
			Track(Element.InternalButtons, UpdateButtons);
			Track(Element.Buttons, UpdateButtons);
			Track(Element.CollapsedButtons, UpdateButtons);
			UpdateButtons();
		}

		protected override void Finish(){
			foreach(var button in _buttons){
				Unsubscribe(button);
			}
			_buttons.Clear();
			base.Finish();
		}

		#endregion

		#region buttons

		private void Subscribe(ButtonBase button){
			button.PropertyChanged += OnChildButtonHiddenChanged;
			button.BeforeActionDelegate = () => Element.ErrorMessage = null;
			button.HandleActionExceptionDelegate = ex => CheckButtonException(button, ex);
		}

		private void Unsubscribe(ButtonBase button){
			button.HandleActionExceptionDelegate = null;
			button.PropertyChanged -= OnChildButtonHiddenChanged;
		}

		private void OnChildButtonHiddenChanged(Object sender, PropertyChangedEventArgs e){
			if(e.PropertyName is "Visibility" or "Hidden"){
				UpdateButtons();
			}
		}

		private void UpdateButtons(){
			if(_refreshing){
				return;
			}
			_refreshing = true;
			try{
				Element.OtherButton.Buttons.ReplaceBy(Element.CollapsedButtons);
				Element.OtherButton.HideIfTrueOrShow(Element.OtherButton.Buttons.Count == 0, "no buttons");
				foreach(var button in Element.InternalButtons.Concat(Element.Buttons)){
					if(button is ShowActionFormButton showFormButton){
						showFormButton.Page = Element.Page;
					}
					if(button is ActionButton actionButton){
						actionButton.Page = Element.Page;
					}
					if(button is ComboButton comboButton){
						foreach(var childShowFormButton in comboButton.Buttons.OfType<ShowActionFormButton>()){
							childShowFormButton.Page = Element.Page;
						}
					}
				}
				var buttons = new List<ButtonBase>();
				var searchButton = Element.InternalButtons.FirstOrDefault(x => x is SearchButton) as SearchButton;
				foreach(var button in Element.InternalButtons.Concat(Element.Buttons)){
					buttons.Add(button);
				}
				var visibleButtons = buttons.Where(x => !x.IsHidden()).ToList();
				if(searchButton != null){
					// The search button hides and is marked pushed when it is the first button and
					// the only visible one, e.g. [search, edit(hidden)].
					if(visibleButtons.Count == 1 && buttons[0] == searchButton && !searchButton.IsHidden()){
						searchButton.Hide("alone");
						searchButton.Pushed = true;
					}
					// It comes back once another button becomes visible, or when it is hidden and
					// one other button is the only visible one.
					if(visibleButtons.Count > 1 || visibleButtons.Count == 1 && searchButton.IsHidden()){
						searchButton.ShowAndEnable("alone");
					}
				}
				foreach(var button in _buttons){
					Unsubscribe(button);
				}
				_buttons.Clear();
				_buttons.AddRange(buttons);
				foreach(var button in _buttons){
					Subscribe(button);
				}
				Element.VisibleButtons.ReplaceBy(buttons.Where(x => !x.IsHidden()).ToArray());
			}finally{
				_refreshing = false;
			}
			UpdateVisibility();
		}

		private void UpdateVisibility(){
			var collapsedButtons = Element.OtherButton.Buttons;
			var visibleButtons = Element.VisibleButtons;
			// True when every VisibleButtons entry and every overflow button is hidden; All is
			// also true for an empty collection.
			var allButtonsHidden = visibleButtons.All(x => x.IsHidden()) && (collapsedButtons.Count == 0 || collapsedButtons.All(x => x.IsHidden()));
			Element.HideIfTrueOrShow(allButtonsHidden, "no visible buttons");
		}

		/// <summary>
		/// Returns false without setting a message only in debug mode with no message delegate;
		/// otherwise it sets ErrorMessage and returns true.
		/// </summary>
		private Boolean CheckButtonException(ButtonBase button, Exception ex){
			if(Element.GetActionErrorMessageDelegate == null && Application.Current.IsDebugMode){
				return false;
			}
			String errorMessage = null;
			if(Element.GetActionErrorMessageDelegate != null){
				try{
					errorMessage = Element.GetActionErrorMessageDelegate(new ButtonActionErrorArgs(button, ex));
				}catch{
					// ignored
				}
			}
			// If the delegate throws or returns null, this fixed generic message is used.
			Element.ErrorMessage = errorMessage ?? "Произошла ошибка. Обратитесь к разработчикам.";
			return true;
		}

		#endregion

	}
}
