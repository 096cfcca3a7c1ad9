/*
 * Connects an element that implements IModelElement to its ModelElement: it initializes the
 * element at bind, calls Setup whenever a model is present or assigned, raises a "Model" property
 * change when the model changes, and forwards Deleted to FireDeleted. The Element property returns
 * null for other elements, so CanBind skips them.
 */
namespace Cyriren.Presentation.Controllers
{
    using System.Linq.Expressions;
    using Cyriren.Presentation.Elements;
    using Cyriren.Presentation.Elements.Internal;

    [RunsAfterAll]
    class ModelElementController : ElementController<Element>
    {
        protected override bool CanBind => Element != null;

        /// <summary>
        /// Hides the base Element with its IModelElement view, or null when the element does not
        /// implement it.
        /// </summary>
        IModelElement Element => base.Element as IModelElement;

        protected override void Bind()
        {
            Track(() => Element.ModelElement.Model, FireModelChanged);
            Element.ModelElement.Deleted += Element.FireDeleted;
            Element.Initialize();

            if (Element.ModelElement.Model != null)
                Element.Setup();
        }

        void FireModelChanged()
        {
            (Element as BaseNotifyPropertyChanged)?.FirePropertyChanged("Model");

            if (Element.ModelElement.Model != null)
                Element.Setup();
        }

        protected override void Unbind()
        {
            Element.ModelElement.Deleted -= Element.FireDeleted;
            // Detaches the model element after Deleted is removed and before the base unbind.
            Element.ModelElement.Unsubscribe();
            base.Unbind();
        }
    }
}
