using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

class SpaceComponentBuilder : ComponentBuilder<Space>
{
	protected override BaseComponent BuildComponent()
	{
		return new SpaceComponent(Element);
	}

	/// <summary>
	/// An empty box: the grid stretches its column (see GridDefinition), the box only takes the place.
	/// </summary>
	internal class SpaceComponent : BaseElementComponent<Space>
	{
		public SpaceComponent(Space space) : base(space)
		{
		}

		protected override IViewState BuildViewState()
		{
			return new BoxState
			{
				Id = Id
			};
		}
	}
}
