using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// The token input renders as a plain text field holding the typed pattern.
/// </summary>
internal class SearchTokenAutocompleteComponent : BaseElementComponent<SearchTokenAutocomplete>
{
    public SearchTokenAutocompleteComponent(SearchTokenAutocomplete autocomplete) : base(autocomplete)
    {
    }

    protected override IViewState BuildViewState()
    {
        return new TextFieldState
        {
            Id = Id,
            Value = Element.Text,
            Placeholder = Element.Placeholder,
            Disabled = Element.IsVisibleAndDisabled()
        };
    }
}
