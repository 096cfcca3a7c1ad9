/*
 * Builds a SearchTokenAutocompleteComponent for a SearchTokenAutocomplete element, with no extra
 * wrapping.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class SearchTokenAutocompleteComponentBuilder : ComponentBuilder<SearchTokenAutocomplete>
{
	protected override BaseComponent BuildComponent()
	{
		return new SearchTokenAutocompleteComponent(Element);
	}
}
