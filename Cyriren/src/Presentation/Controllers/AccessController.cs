/*
 * Shows the element when it has no access rule or its rule is granted, and hides it otherwise.
 * Visibility is rechecked when the element's AccessRule is replaced and, for rules that raise
 * PropertyChanged, when the rule's IsGranted changes.
 */
using System.ComponentModel;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers{
	using System;

	sealed class AccessController : Controller<Element>{

		#region --life

		protected override void Start(){
			Track(() => Element.AccessRule, UpdateAccessRule);
			UpdateAccessRule();
		}

		protected override void Finish(){
			Unsubscribe();
			base.Finish();
		}

		#endregion

		private INotifyPropertyChanged _rule;

		private void UpdateAccessRule(){
			Subscribe();
			UpdateAccessRuleVisibility();
		}

		private void UpdateAccessRuleVisibility(){
			Element.ShowIfTrueOrHide(Element.AccessRule == null || Element.AccessRule.IsGranted, "AccessRule");
		}

		private void Unsubscribe(){
			if(_rule == null){
				return;
			}
			_rule.PropertyChanged -= OnRuleIsGrantedChanged;
			_rule = null;
		}

		private void Subscribe(){
			// Detaches from the previous rule first, so a replaced rule no longer drives this
			// element's visibility.
			Unsubscribe();
			if(Element.AccessRule is not INotifyPropertyChanged notify){
				return;
			}
			_rule = notify;
			_rule.PropertyChanged += OnRuleIsGrantedChanged;
		}

		private void OnRuleIsGrantedChanged(Object sender, PropertyChangedEventArgs e){
			if(e.PropertyName == "IsGranted"){
				UpdateAccessRuleVisibility();
			}
		}

	}
}
