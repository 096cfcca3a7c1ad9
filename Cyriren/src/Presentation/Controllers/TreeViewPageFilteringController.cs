/*
 * Keeps the page's search pattern and its tree view data source's pattern in step both ways,
 * starting from the data source's value.
 */
namespace Cyriren.Presentation.Controllers;
class TreeViewPageFilteringController : Controller<TreePage>
{
	protected override void Start()
	{
		Track(() => Element.SearchPattern, () => Element.TreeView.DataSource.SearchPattern = Element.SearchPattern);
		InvokeAndTrack(() => Element.TreeView.DataSource.SearchPattern, () => Element.SearchPattern = Element.TreeView.DataSource.SearchPattern);
	}
}
