/*
 * Wraps a LogonPage element directly in a LogonPageComponent and never reads its bound view.
 */
using Cyriren.Platform.Components;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ComponentBuilders;

class LogonPageComponentBuilder : ComponentBuilder<LogonPage>
{
    protected override BaseComponent BuildComponent() => new LogonPageComponent(Element);
}
