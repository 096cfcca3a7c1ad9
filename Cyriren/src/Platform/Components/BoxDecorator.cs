using Cyriren.Platform.ViewStates;
using Cyriren.Platform;
using Cyriren.Presentation.Elements;
using System.Collections.Generic;

namespace Cyriren.Platform.Components
{
  /// <summary>
  /// Wraps content in a box whose id is derived from the view id through the box encoder, so it is
  /// distinct from the view's own id.
  /// </summary>
  internal sealed class BoxDecorator : BaseContentComponent
  {
    /// <summary>
    /// The element must be bound to a view; otherwise reading its id throws.
    /// </summary>
    public BoxDecorator(Element element) : this(element.BindedView.Id)
    {
    }

    public BoxDecorator(ViewId viewId) : base(IdEncoders.Box.Encode(viewId))
    {
    }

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
