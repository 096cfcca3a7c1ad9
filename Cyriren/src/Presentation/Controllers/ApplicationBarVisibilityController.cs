using System.ComponentModel;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

class ApplicationBarVisibilityController : Controller<ApplicationBar>
{
    /// <summary>
    /// Snapshots of the items subscribed to, so handlers can be removed from the same instances
    /// even after the live collections change.
    /// </summary>
    private List<Element>? _leftItems;
    private List<Element>? _rightItems;

    protected override void Start()
    {
        Track(Element.LeftItems, OnItemsChanged);
        Track(Element.RightItems, OnItemsChanged);
        OnItemsChanged();
    }

    protected override void Finish()
    {
        UnsubscribeItemsVisibility();
        base.Finish();
    }

    private void OnItemsChanged()
    {
        SubscribeItemsVisibility();
        UpdateBarVisibility();
    }

    private void SubscribeItemsVisibility()
    {
        // Resubscribes from scratch on every change, so removed items stop being tracked and no
        // item is subscribed twice.
        UnsubscribeItemsVisibility();

        if (Element.LeftItems.Count > 0)
        {
            _leftItems = Element.LeftItems.ToList();

            foreach (var element in _leftItems)
            {
                element.PropertyChanged += OnItemsVisibilityChanged;
            }
        }

        if (Element.RightItems.Count > 0)
        {
            _rightItems = Element.RightItems.ToList();

            foreach (var element in _rightItems)
            {
                element.PropertyChanged += OnItemsVisibilityChanged;
            }
        }
    }

    private void UnsubscribeItemsVisibility()
    {
        if (_leftItems != null)
        {
            foreach (var element in _leftItems)
            {
                element.PropertyChanged -= OnItemsVisibilityChanged;
            }

            _leftItems = null;
        }

        if (_rightItems != null)
        {
            foreach (var element in _rightItems)
            {
                element.PropertyChanged -= OnItemsVisibilityChanged;
            }

            _rightItems = null;
        }
    }

    private void OnItemsVisibilityChanged(object? _, PropertyChangedEventArgs e)
    {
        if (e.PropertyName != nameof(Visibility))
        {
            return;
        }

        UpdateBarVisibility();
    }

    private void UpdateBarVisibility()
    {
        var hasLeftVisible = Element.LeftItems.Any(x => !x.IsHidden());
        var hasRightVisible = Element.RightItems.Any(x => !x.IsHidden());

        // The bar is shown only while at least one left or right item is not hidden.
        Element.ShowIfTrueOrHide(hasLeftVisible || hasRightVisible, "no visible items");
    }
}
