/*
 * Builds the component for an HtmlForm element: a box decorator holding a caption decorator and
 * the form component, all built from the same element.
 */
using Cyriren.Platform.Components;
using Cyriren.Presentation;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ComponentBuilders
{
    internal class HtmlFormComponentBuilder : ComponentBuilder<HtmlForm>
    {
        protected override BaseComponent BuildComponent()
        {
            BoxDecorator box = new BoxDecorator(Element);
            box.AddContent(new CaptionDecorator(Element), new HtmlFormComponent(Element));
            return box;
        }
    }

}
