/*
 * Base for components whose content is a list of child view ids gathered each time the view state
 * is built. Each AddContent overload stores a deferred provider. The sealed BuildViewState runs
 * the providers in the order they were added, joins their ids and hands the list to the subclass's
 * BuildViewState(content). Only components added as BaseComponent instances are reported by
 * GetChildren; element providers add ids without adding children.
 */
using Cyriren.Platform;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation;
using Cyriren.Presentation.Elements;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cyriren.Platform.Components
{
  internal abstract class BaseContentComponent : BaseComponent
  {
    /// <summary>
    /// Providers run on every build, so later visibility or binding changes show up in the next
    /// state.
    /// </summary>
    private readonly List<Func<IEnumerable<ViewId>>> _getContent = [];

    private readonly List<BaseComponent> _innerComponents = [];

    public BaseContentComponent(ViewId viewId) : base(viewId)
    {
    }

    public void AddContent(params BaseComponent[] components)
    {
      if (components != null)
      {
        _innerComponents.AddRange(components);
        // The array is captured, and hidden components are filtered out again on every build
        // through IsHiddenComponent.
        _getContent.Add(() => components.Where(x => !IsHiddenComponent(x)).Select(x => x.Id));
      }
    }

    public void AddContent(Func<IEnumerable<Element>> getContent)
    {
      // Elements without a bound view or not visible are dropped, and Expanders themselves are
      // skipped. An element inside an Expander is replaced by that Expander's id, unless the
      // Expander is this component. No duplicates are removed, so two elements in one Expander
      // yield its id twice.
      _getContent.Add(() => getContent()
        .Where(x => x != null && x.BindedView != null)
        .Where(x => x.IsVisible())
        .Where(x => x is not Expander)
        .Select(x => x.Expander != null && GetHierarchyViewId(x.Expander) != Id ? GetHierarchyViewId(x.Expander) : GetHierarchyViewId(x)));
    }

    public void AddContent(Func<Element> getContent)
    {
      _getContent.Add(() =>
      {
        var element = getContent();
        if (element is Expander)
        {
          // An Expander yields nothing here, the same as in the sequence overload.
          return [];
        }

        if (element != null && element.BindedView != null && element.IsVisible())
        {
          if (element.Expander != null && GetHierarchyViewId(element.Expander) != Id)
          {
            return Enumerable.Repeat(GetHierarchyViewId(element.Expander), 1);
          }
          else
          {
            return Enumerable.Repeat(GetHierarchyViewId(element), 1);
          }
        }
        else
        {
          return [];
        }
      });
    }

    /// <summary>
    /// Unlike the other element overloads, this one neither skips Expander elements nor swaps in an
    /// enclosing Expander's id.
    /// </summary>
    public void AddContent(params Element[] elements)
    {
      if (elements != null)
      {
        _getContent.Add(() => elements
          .Where(x => x != null && x.BindedView != null)
          .Where(x => x.IsVisible())
          .Select(x => GetHierarchyViewId(x)));
      }
    }

    protected abstract IViewState BuildViewState(List<ViewId> content);

    /// <summary>
    /// Content order follows the order of AddContent calls; subclasses only decide how the
    /// collected ids are wrapped.
    /// </summary>
    protected sealed override IViewState BuildViewState()
    {
      var content = new List<ViewId>();
      foreach (var getContentItem in _getContent)
      {
        content.AddRange(getContentItem());
      }
      return BuildViewState(content);
    }

    public override IEnumerable<BaseComponent> GetChildren()
    {
      return _innerComponents;
    }
  }
}
