/*
 * Returns a bare MultiValueAutocompleteComponent for the element, with no box decorator or
 * validation message.
 */
using Cyriren.Platform.Components;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ComponentBuilders;

class MultiValueAutocompleteComponentBuilder : ComponentBuilder<MultiValueAutocomplete>
{
    protected override BaseComponent BuildComponent() => new MultiValueAutocompleteComponent(Element);
}
