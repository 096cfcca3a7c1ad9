using System.ComponentModel;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements.Containers.Controllers
{
    /// <summary>
    /// An element with an expander shows its caption as the expander title, since its own caption
    /// is hidden then.
    /// </summary>
    class ExpanderCaptionController : Controller<Expander>
    {
        protected override void Start()
        {
            Track(()=>Element.Content, UpdateContent);
            UpdateContent();
        }

        protected override void Finish()
        {
            if(_content != null)
                _content.PropertyChanged -= OnContentPropertyChanged;

            _content = null;

            base.Finish();
        }

        void UpdateContent()
        {
            if(_content != null)
                _content.PropertyChanged -= OnContentPropertyChanged;

            _content = Element.Content;

            if(_content != null)
                _content.PropertyChanged += OnContentPropertyChanged;

            UpdateTitle();
        }

        void OnContentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == nameof(ICaption.Caption))
                UpdateTitle();
        }

        /// <summary>
        /// Content without a caption leaves the title as it was.
        /// </summary>
        void UpdateTitle()
        {
            if(_content is ICaption caption)
                Element.Title = caption.Caption;
        }

        Element _content;
    }
}
