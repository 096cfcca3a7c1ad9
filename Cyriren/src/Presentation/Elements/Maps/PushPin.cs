/*
 * Map pin that shows its title above its text in a vertical stack inside a content box it parents,
 * and keeps its location, accent color, expanded and selected state in fields. Every property
 * setter returns early when the value is equal. Otherwise it stores the value, in the matching
 * label for the two text properties, and then raises a change notification named after the
 * property.
 */
namespace Cyriren.Presentation.Elements.Maps
{
  /// <summary>
  /// Map pin whose title and text live in labels stacked vertically inside its content box.
  /// </summary>
  public class PushPin : Executable
  {
    internal Box Content { get; } = new Box();
    internal Label TitleLabel { get; } = new Label { Style = TextStyle.Caption };
    internal Label TextLabel { get; } = new Label { Style = TextStyle.LightCaption };

    public PushPin()
    {
      Content.Parent = this;
      // The title label comes first in the stack, so the title appears above the text.
      Content.Layout = new VerticalStack(TitleLabel, TextLabel);
    }

    /// <summary>
    /// Text and Title are stored in their labels and raise notifications only when the text
    /// differs.
    /// </summary>
    public string Text
    {
      get { return TextLabel.Text; }
      set
      {
        // Equal strings, both null included, return here, so reassigning the same text raises no
        // notification.
        if (TextLabel.Text == value)
        {
          return;
        }

        TextLabel.Text = value;

        FirePropertyChanged("Text");
      }
    }

    public string Title
    {
      get { return TitleLabel.Text; }
      set
      {
        if (TitleLabel.Text == value)
        {
          return;
        }

        TitleLabel.Text = value;

        FirePropertyChanged("Title");
      }
    }

    private Location _location;
    public Location Location
    {
      get { return _location; }
      set
      {
        if (_location == value)
        {
          return;
        }

        // The field is set before notifying so that handlers reading Location see the new value.
        _location = value;

        FirePropertyChanged("Location");
      }
    }

    private AccentColor _color;
    public AccentColor Color
    {
      get { return _color; }
      set
      {
        if (_color == value)
        {
          return;
        }

        _color = value;

        FirePropertyChanged("Color");
      }
    }

    private bool _expanded;
    public bool Expanded
    {
      get
      {
        return _expanded;
      }
      set
      {
        if (_expanded == value)
        {
          return;
        }

        _expanded = value;

        FirePropertyChanged("Expanded");
      }
    }

    private bool _selected;
    public bool Selected
    {
      get { return _selected; }
      set
      {
        if (_selected == value)
        {
          return;
        }

        _selected = value;

        FirePropertyChanged("Selected");
      }
    }
  }
}
