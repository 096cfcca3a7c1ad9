using System.ComponentModel;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

class ApplicationBarItemsController : Controller<ApplicationBar>
{
    protected override void Start()
    {
        Track(Element.Buttons, _ => UpdateRightItems());
        UpdateRightItems();
    }

    /// <summary>
    /// Rebuilds the whole list inside one update batch, so listeners see one change instead of one
    /// per item.
    /// </summary>
    private void UpdateRightItems()
    {
        Element.RightItems.BeginUpdate();

        try
        {
            Element.RightItems.Clear();

            var items = GetRightItemsElements().ToList();
            Element.RightItems.AddRange(items);
        }
        finally
        {
            Element.RightItems.EndUpdate();
        }
    }

    /// <summary>
    /// Adds a separator between consecutive buttons whose Category differs, never before the first.
    /// For example, categories A, A, B become A, A, separator, B.
    /// </summary>
    private IEnumerable<Element> GetRightItemsElements()
    {
        string? currentCategory = null;

        foreach (var button in Element.Buttons)
        {
            if (currentCategory != null && currentCategory != button.Category)
            {
                yield return new BarSeparator();
            }

            currentCategory = button.Category;
            yield return button;
        }
    }
}
