/*
 * Wraps a container with layout in a box whose only registered content is a grid component for the
 * same container. The box takes its hidden state from the container.
 */
using Cyriren.Platform;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;
using System.Collections.Generic;

namespace Cyriren.Platform.Components
{
  internal sealed class BoxComponent : BaseContentComponent, IHidableComponent

  {
    private ContainerWithLayout _box;
    public BoxComponent(ContainerWithLayout box) : base(GetViewId(box))
    {
      _box = box;
      // The grid is added as a component, so it is also reported as this box's child and is left
      // out of the content whenever it is hidden.
      AddContent(new GridComponent(box));
    }

    public bool Hidden => IsHiddenElement(_box);

    protected override IViewState BuildViewState(List<ViewId> content)
    {
      return new BoxState
      {
        Id = Id,
        Content = content
      };
    }
  }
}
