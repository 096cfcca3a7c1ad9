using Cyriren.Platform.Components;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ComponentBuilders;

class MaskedNumberInputComponentBuilder : ComponentBuilder<MaskedNumberInput>
{
    protected override BaseComponent BuildComponent()
    {
        // Requires a bound view; otherwise this throws before any component is built.
        var viewId = Element.BindedView!.Id;
        
        var boxComponent = new BoxDecorator(viewId);
        // The field is added first and its validation message second, so the message follows the
        // input within the same box.
        boxComponent.AddContent(
            new NumberPatternFieldComponent(Element),
            new ValidationMessageComponent(viewId, Element)
        );
        return boxComponent;
    }
}
