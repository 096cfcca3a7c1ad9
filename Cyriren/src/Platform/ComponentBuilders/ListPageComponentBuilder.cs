/*
 * Wraps a ListPage element directly in a ListPageComponent, adding no box or caption decorators.
 */
using Cyriren.Platform.Components;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ComponentBuilders;

class ListPageComponentBuilder : ComponentBuilder<ListPage>
{
    protected override BaseComponent BuildComponent() => new ListPageComponent(Element);
}
