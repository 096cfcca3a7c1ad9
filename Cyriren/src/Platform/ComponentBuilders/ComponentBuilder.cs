using Cyriren.Platform.Components;
using Cyriren.Presentation.Bindings;

namespace Cyriren.Platform.ComponentBuilders;

/// <summary>
/// Gives the bound view its component, built from the element; the view loses it on finish.
/// </summary>
internal abstract class ComponentBuilder<T> : BindingController<View, T> where T : class
{
	protected abstract BaseComponent BuildComponent();

	protected override void Start()
	{
		View.Component = BuildComponent();
	}

	protected override void Finish()
	{
		View.Component = null;
	}
}
