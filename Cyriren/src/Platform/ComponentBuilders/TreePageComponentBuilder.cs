using Cyriren.Platform.Components;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ComponentBuilders;

/// <summary>
/// A tree page shows as a list page does, with its tree in place of the items.
/// </summary>
class TreePageComponentBuilder : ComponentBuilder<TreePage>
{
    protected override BaseComponent BuildComponent() => new ListPageComponent(Element);
}
