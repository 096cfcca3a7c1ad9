/*
 * Visibility contract for elements: implementers supply Visibility, SetVisibility and the active
 * contexts. The default methods map intent onto SetVisibility with the three states Hidden,
 * VisibleDisabled and VisibleEnabled, passing an optional context along.
 */
namespace Cyriren.Presentation.Elements.Internal
{
	internal interface IVisual
	{
		Visibility Visibility { get; }

		void SetVisibility(Visibility visibility, string context);

		public void Hide(string context = null)
		{
			SetVisibility(Visibility.Hidden, context);
		}

		public void ShowButDisable(string context = null)
		{
			SetVisibility(Visibility.VisibleDisabled, context);
		}

		public void ShowAndEnable(string context = null)
		{
			SetVisibility(Visibility.VisibleEnabled, context);
		}

		/// <summary>
		/// For example, HideIfTrueOrShow(true) sets Hidden, and HideIfTrueOrShow(false) sets
		/// VisibleEnabled.
		/// </summary>
		public void HideIfTrueOrShow(bool codition, string context = null)
		{
			SetVisibility(codition ? Visibility.Hidden : Visibility.VisibleEnabled, context);
		}

		public void ShowIfTrueOrHide(bool codition, string context = null)
		{
			SetVisibility(codition ? Visibility.VisibleEnabled : Visibility.Hidden, context);
		}

		/// <summary>
		/// True for both visible states, whether enabled or disabled.
		/// </summary>
		public bool Visible => VisibleAndEnabled || VisibleAndDisabled;

		public bool VisibleAndEnabled => Visibility == Visibility.VisibleEnabled;

		public bool VisibleAndDisabled => Visibility == Visibility.VisibleDisabled;

		System.Collections.Generic.IReadOnlyCollection<System.Collections.Generic.KeyValuePair<string, Visibility>> ActiveVisibilityContexts { get; }
	}
}
