using System.Collections.ObjectModel;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// A button that opens a drop-down list of buttons; the list shows the visible ones, and picking
/// an entry hits its button.
/// </summary>
public class ComboButton : ButtonBase
{
    public ComboButton()
    {
        ItemsView.DataSource = new ModernDataSource();
        // Paging is off so the drop-down holds every button at once.
        ItemsView.DataSource.Data.DisablePaging();
        ((ModernDataSource)ItemsView.DataSource).SetDataSource(new CollectionDataSource<ButtonBase>(_visibleButtons));
        ItemsView.RegisterItemBuilder<ButtonBase>(x => new SimpleItem<ButtonBase>(x, b => b.Text));
        ItemsView.Parent = this;
    }

    public ComboButton(IconType icon) : this()
    {
        Icon = icon;
    }

    internal override bool IsContainer => true;

    internal ItemsView ItemsView { get; } = new ItemsView();

    public ObservableCollection<Button> Buttons { get; } = new();

    private readonly BatchObservableCollection<ButtonBase> _visibleButtons = new();

    /// <summary>
    /// Buttons shown in the drop-down; the controller fills it with the buttons that are not
    /// hidden.
    /// </summary>
    internal IList<ButtonBase> VisibleButtons => _visibleButtons;
}
