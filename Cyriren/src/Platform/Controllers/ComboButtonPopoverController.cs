namespace Cyriren.Platform.Controllers;

using Element = ComboButton;

class ComboButtonPopoverController : BindingController<View, Element> {
    protected override void Start() {
        // Runs whenever the selected index changes.
        Track(() => Element.ItemsView.SelectedItemIndex, ClosePopover);
    }

    private void ClosePopover() {
        // A cleared selection leaves the popover open; only picking an item closes it.
        if (Element.ItemsView.SelectedItemIndex == null) return;

        // Expects the view component to be a layers decorator holding at least one popover; First
        // throws if there is none.
        var layers = (LayersDecorator) View.Component!;
        var popover = layers.LayersComponents.OfType<PopoverDecorator>().First();
        
        popover.Hide();
    }
}
