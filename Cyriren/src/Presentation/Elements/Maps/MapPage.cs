/*
 * Modal page wrapping a Map element together with a caption label and a close button. The
 * constructor makes all three children of the page and wires three events. A Title change is
 * copied into the label, a map ZoomLevel change is raised again as the page's own ZoomLevel
 * notice, and the close button calls Close. PushPins, Center, ViewPort and ZoomLevel read and
 * write the map directly. Open and Close also set and clear the application's modal page.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Cyriren.Presentation.Elements.Maps
{
  public class MapPage : ContentPage
  {
    internal Label TitleLabel { get; } = new Label { Text = "Карта", Style = TextStyle.Caption };
    internal Button CloseButton { get; } = new Button(IconType.Cross, ButtonStyle.Grey);

    public MapPage()
    {
      Map = new Map { Parent = this };

      TitleLabel.Parent = this;
      CloseButton.Parent = this;

      PropertyChanged += OnPropertyChanged;
      Map.PropertyChanged += OnMapPropertyChanged;
      CloseButton.Click += OnCloseButtonClick;
    }

    /// <summary>
    /// Only Title is copied to the label; other property changes of the page are ignored.
    /// </summary>
    private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Title")
      {
        TitleLabel.Text = Title;
      }
    }

    private void OnCloseButtonClick(object sender, System.EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Raising the notice again lets listeners bound to the page's ZoomLevel see changes that are
    /// made on the map.
    /// </summary>
    private void OnMapPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "ZoomLevel")
      {
        FirePropertyChanged("ZoomLevel");
      }
    }

    /// <summary>
    /// Returns the map's own collection, so adding or removing pins here changes the map's pins.
    /// </summary>
    public ObservableCollection<PushPin> PushPins
    {
      get { return Map.PushPins; }
    }

    public Location Center
    {
      get { return Map.Center; }
      set { Map.Center = value; }
    }

    public LocationRect ViewPort
    {
      get { return Map.ViewPort; }
      set { Map.ViewPort = value; }
    }

    internal override bool IsModal { get { return true; } }

    internal Map Map { get; private set; }

    public double ZoomLevel
    {
      get { return Map.ZoomLevel; }
      set { Map.ZoomLevel = value; }
    }

    /// <summary>
    /// After the base open, the page is made the application's modal page; Close below clears it.
    /// </summary>
    public void Open()
    {
      base.Open();

      Application.Current.ModalPage = this;
    }

    public void Close()
    {
      base.Close();

      Application.Current.ModalPage = null;
    }
  }
}
