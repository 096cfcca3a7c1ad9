/*
 * Splitter element holding a position and an on/off state. Each setter stores the new value and
 * raises a property-changed notice with the property's name. It does so only when the value
 * differs, so assigning the same value twice raises no event.
 */
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements
{
  class CyrirenPageSplitter : Element, ISwitcher
  {
    private CyrirenPageSplitterPosition _position;

    public CyrirenPageSplitterPosition Position
    {
      get { return _position; }
      set
      {
        if (_position == value)
        {
          return;
        }

        _position = value;

        FirePropertyChanged("Position");
      }
    }

    private bool _on;
    public bool On
    {
      get { return _on; }
      set
      {
        if (_on == value)
        {
          return;
        }

        _on = value;

        FirePropertyChanged("On");
      }
    }
  }
}
