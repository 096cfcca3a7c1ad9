using System.ComponentModel.DataAnnotations;

namespace Cyriren.Presentation.Elements;

internal sealed class FilterButton : PushButton
{
    public FilterButton()
    {
        // The filter button is shown with the Details icon.
        Icon = IconType.Details;
    }
}
