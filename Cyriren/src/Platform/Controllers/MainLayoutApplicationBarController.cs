/*
 * Watches the application bar's visibility and publishes a ViewChangedMessage carrying this view's
 * id, as an int, each time it changes.
 */
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Controllers;

internal sealed class MainLayoutApplicationBarController : BindingController<View, RootPage>
{
    protected override void Start()
    {
        Track(() => Application.Current.Bar.Visibility, OnBarVisibilityChanged);
    }

    private void OnBarVisibilityChanged()
    {
        Publish(new ViewChangedMessage { ViewId = (int)View.Id });
    }
}
