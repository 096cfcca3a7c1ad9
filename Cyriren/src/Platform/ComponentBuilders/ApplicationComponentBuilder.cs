using Cyriren.Platform.Components;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ComponentBuilders;

/// <summary>
/// The application becomes the root layout that holds everything else.
/// </summary>
class ApplicationComponentBuilder : ComponentBuilder<Application>
{
	protected override BaseComponent BuildComponent()
	{
		return new RootLayoutComponent(Element);
	}
}
