/*
 * Runs UpdateHeader once at bind and again on each change of the list page's PageHeader.
 */
namespace Cyriren.Presentation.Controllers
{
    using System.Linq.Expressions;
    using Cyriren.Presentation.Elements;

    class ListPageHeaderController : ElementController<ListPage>
    {
        protected override void Bind()
        {
            Track(() => Element.PageHeader, UpdateHeader);

            UpdateHeader();
        }

        void UpdateHeader()
        {
            var header = Element.PageHeader;
        }
    }
}
