/*
 * Base for components that render a content page as a content layout. The base class collects the
 * content view ids, and each subclass supplies the header id, which may be null when there is no
 * header.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components
{
    abstract class ContentPageComponent<T> : BaseContentComponent
        where T : ContentPage
    {
        public T Page { get; }

        public ContentPageComponent(T page) : base(GetViewId(page))
        {
            this.Page = page;
        }

        protected override IViewState BuildViewState(List<ViewId> content)
        {
            return new ContentLayoutState
            {
                Id = this.Id,
                Header = GetHeaderViewId(),
                Content = content
            };
        }

        protected abstract ViewId? GetHeaderViewId();
    }
}
