using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

class CollectionEditorComponentBuilder : ComponentBuilder<CollectionEditor>
{
	protected override BaseComponent BuildComponent()
	{
		// Caption, then the items, then the add row; the add row is left out while the editor is
		// read-only.
		var content = new BoxDecorator(this.Element);
		content.AddContent(new CaptionDecorator(this.Element));
		content.AddContent(this.Element.ItemsView);
		content.AddContent(() => this.Element.Readonly ? null : this.Element.NewItem);
		var validationMessage = new ValidationMessageComponent(View.Id, this.Element);
		validationMessage.WithStyle(new Style("margin-top", "8px"));
		content.AddContent(validationMessage);
		return content;
	}
}
