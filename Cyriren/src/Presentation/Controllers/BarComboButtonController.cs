using System.Linq.Expressions;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

class BarComboButtonController : Controller<ApplicationBarComboButton>
{
    /// <summary>
    /// Two-way sync between the items view selection and SelectedModel; item changes reapply
    /// SelectedModel.
    /// </summary>
    protected override void Start()
    {
        Track(() => Element.ItemsView.SelectedItemModel, OnModelChanged);
        Track(() => Element.SelectedModel, UpdateSelection);
        Track(Element.ItemsView.Items, OnItemsChanged);
        UpdateSelection();
    }

    private void OnModelChanged()
    {
        Element.SelectedModel = Element.ItemsView.SelectedItemModel;
    }

    private void UpdateSelection()
    {
        Element.ItemsView.SelectedItemModel = Element.SelectedModel;
    }

    private void OnItemsChanged(IReadOnlyCollection<CollectionChange> changes)
    {
        UpdateSelection();
    }
}
