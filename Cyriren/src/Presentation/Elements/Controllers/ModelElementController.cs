/*
 * Ties a model-based element's lifecycle to its instance: it starts only for elements implementing
 * IModelBasedElement, initializes them, and calls Setup whenever a non-null model is present.
 * Model changes re-raise Model and set the element up again. Finish removes the Deleted forwarding
 * and unsubscribes the instance.
 */
using System.Linq.Expressions;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements.Controllers
{
	[RunsAfterAll] // bindings should be setup (e.g in ModelTextField)
	internal class ModelElementController : Controller<Element>
	{
		/// <summary>
		/// The cast yields null for elements that are not IModelBasedElement, so such elements are
		/// never started.
		/// </summary>
		protected override bool CanStart => Element != null;

		private IModelBasedElement Element => base.Element as IModelBasedElement;

		protected override void Start()
		{
			Track(() => Element.Instance.Model, FireModelChanged);
			Element.Instance.Deleted += Element.FireDeleted;

			Element.Initialize();

			if (Element.Instance.Model != null)
				Element.Setup();
		}

		private void FireModelChanged()
		{
			(Element as BaseNotifyPropertyChanged)?.FirePropertyChanged(nameof(Cyriren.Presentation.Elements.Internal.ModelBasedElement.Model));

			// called first time if model already set when we initialized element
			if (Element.Instance.Model != null)
				Element.Setup();
		}

		protected override void Finish()
		{
			Element.Instance.Deleted -= Element.FireDeleted;
			Element.Instance.Unsubscribe();
			base.Finish();
		}
	}
}
