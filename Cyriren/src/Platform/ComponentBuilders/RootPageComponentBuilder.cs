/*
 * Builds the MainLayoutComponent for the RootPage element, with no extra wrapping.
 */
using Cyriren.Platform.Components;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ComponentBuilders;

class RootPageComponentBuilder : ComponentBuilder<RootPage>
{
	protected override BaseComponent BuildComponent()
	{
		return new MainLayoutComponent(this.Element);
	}
}
