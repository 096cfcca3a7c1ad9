/*
 * Builds an ObjectEditorWithAutocompleteComponent for an ObjectEditorWithAutocomplete element,
 * with no extra wrapping.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class ValueAutocompleteComponentBuilder : ComponentBuilder<ObjectEditorWithAutocomplete>
{
	protected override BaseComponent BuildComponent()
	{
		return new ObjectEditorWithAutocompleteComponent(Element);
	}
}
