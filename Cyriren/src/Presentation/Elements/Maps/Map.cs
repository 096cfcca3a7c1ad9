using System.Collections.ObjectModel;

namespace Cyriren.Presentation.Elements.Maps
{
  /// <summary>
  /// Map control: a center, a viewport and a zoom level, with zoom buttons and push pins as its
  /// children.
  /// </summary>
  public class Map : Control
  {
    private Location _center;
    private LocationRect _viewPort;
    private double _zoomLevel;

    internal Button ZoomInButton { get; } = new Button(IconType.Plus, ButtonStyle.Grey);
    internal Button ZoomOutButton { get; } = new Button(IconType.Minus, ButtonStyle.Grey);

    public Map()
    {
      ZoomInButton.Parent = this;
      ZoomOutButton.Parent = this;

      AttachChildrenCollection(PushPins);
    }

    /// <summary>
    /// Pins become children of the map while they are in the collection.
    /// </summary>
    public ObservableCollection<PushPin> PushPins { get; } = new ObservableCollection<PushPin>();

    public Location Center
    {
      get { return _center; }
      set { SetProperty(ref _center, value); }
    }

    public LocationRect ViewPort
    {
      get { return _viewPort; }
      set { SetProperty(ref _viewPort, value); }
    }

    public double ZoomLevel
    {
      get { return _zoomLevel; }
      set { SetProperty(ref _zoomLevel, value); }
    }
  }
}
