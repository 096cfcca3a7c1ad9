/*
 * Builds a wrapping row of badge views from a badge collection. Badges that are not visible, or
 * whose text IsNullOrWhiteSpace, are left out. The container gets a shared flex style.
 */
using Cyriren.Platform;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;
using System.Collections.Generic;

namespace Cyriren.Platform.Components
{
  internal class BadgesCollectionComponent : BaseElementComponent<BadgesCollection>
  {
    public BadgesCollectionComponent(BadgesCollection collection) : base(collection)
    {
    }

    protected override IViewState BuildViewState()
    {
      var listChildren = new List<ViewId>();
      for (int i = 0; i < Element.Items.Count; i++)
      {
        Presentation.Elements.Badge item = Element.Items[i];
        // A visible badge with blank text still yields no child view id, so it takes no place in
        // the row.
        if (item.IsVisible() && !item.Text.IsNullOrWhiteSpace())
          listChildren.Add(GetHierarchyViewId(item));
      }

      var box = new BoxState
      {
        Id = Id,
        Content = listChildren
      };
      // The style is applied after the content list is set, and the same static style object is
      // used by every badges component.
      box.ApplyStyle(_style);
      return box;
    }

    /// <summary>
    /// This style is static and shared across all instances, so changing it would affect every
    /// badges row.
    /// </summary>
    private static readonly Style _style = new FlexStyle
    {
      FlexDirection = FlexDirection.Row,
      FlexWrap = FlexWrap.Wrap,
      Gap = 10
    };
  }
}
