/*
 * Mirrors an element's Hidden flag into its visibility, and reapplies it each time the tracked
 * Hidden value changes.
 */
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements.Controllers
{
  class HiddenController : Controller<IHidden>
  {
    private const string HIDDEN_STATE_VISIBILITY_RULE = "hidden state";

    /// <summary>
    /// Start runs only for a concrete Element, because SetVisibility is defined there, and the cast
    /// in UpdateVisibility relies on this check.
    /// </summary>
    protected override bool CanStart => Element is Element;

    protected override void Start()
    {
      InvokeAndTrack(() => Element.Hidden, UpdateVisibility);
    }

    private void UpdateVisibility()
    {
      var element = Element as Element;

      if (!Element.Hidden)
        element.SetVisibility(Visibility.VisibleEnabled, HIDDEN_STATE_VISIBILITY_RULE);
      else
        element.SetVisibility(Visibility.Hidden, HIDDEN_STATE_VISIBILITY_RULE);
    }
  }
}
