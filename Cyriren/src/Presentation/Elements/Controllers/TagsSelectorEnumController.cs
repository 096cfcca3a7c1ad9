using Cyriren.Presentation.Controllers;

namespace Cyriren.Presentation.Elements.Controllers
{
    /// <summary>
    /// Fills a tags selector typed by an enum with all enum values, shown by their description
    /// names. Items or a text delegate set by the user are kept.
    /// </summary>
    internal class TagsSelectorEnumController : Controller<TagsSelector>
    {
        private System.Type _modelType;

        protected override bool CanStart
        {
            get
            {
                _modelType = EnumItems.GetEnumModelType(Element.GetType(), typeof(TagsSelector<>));
                return _modelType != null;
            }
        }

        protected override void Start()
        {
            // The untyped members are set, because the typed Items setter cannot take a list of
            // value-type enums.
            if (Element.Items.Count == 0)
                Element.Items = EnumItems.GetValues(_modelType);

            if (Element.GetValueTextDelegate == null)
                Element.GetValueTextDelegate = x => EnumItems.GetName(_modelType, x);
        }
    }
}
