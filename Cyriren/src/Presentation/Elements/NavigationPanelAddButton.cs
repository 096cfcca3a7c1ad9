/*
 * Navigation-panel button with a fixed caption and a plus icon. While a user interaction runs
 * between BeginUpdate and EndUpdate, it refuses to be deselected. Selecting, or deselecting
 * outside that window, uses the base behaviour.
 */
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements
{
  public sealed class NavigationPanelAddButton : NavigationButton, IEntryElementInteraction
  {
    private bool _userInteration;

    internal NavigationPanelAddButton()
    {
      Text = "Новый документ";
      Icon = PanelIconType.Plus;
    }

    internal override void UpdateSelected(bool value)
    {
      // Example: the button is selected and BeginUpdate has run, so UpdateSelected(false) returns
      // early and the button stays selected; after EndUpdate the same call deselects it.
      if (!value && Selected && _userInteration)
      {
        return;
      }

      base.UpdateSelected(value);
    }

    void IEntryElementInteraction.BeginUpdate()
    {
      _userInteration = true;
    }

    void IEntryElementInteraction.EndUpdate()
    {
      _userInteration = false;
    }
  }
}
