/*
 * Gives TreeView a typed layer. The constructor installs a TreeViewDataSource<MODEL> bound to this
 * view. The data source, the page delegate and the selected item are then exposed as MODEL, cast
 * to and from the untyped base members.
 */
namespace Cyriren.Presentation.Elements;

internal class TreeView<MODEL> : TreeView
{
    private Func<MODEL, ContentPage> _createItemPageDelegate;

    public TreeView()
    {
        // Setting the data source here, before any other use, makes the cast in DataSource
        // succeed.
        base.DataSource = new TreeViewDataSource<MODEL>(this);
    }

    internal TreeViewDataSource<MODEL> DataSource => (TreeViewDataSource<MODEL>)base.DataSource;

    public void RegisterBuildItemDelegate<T>(Func<T, Item<T>> buildItemDelegate)
    {
        ItemsView.RegisterItemBuilder(buildItemDelegate);
    }

    public Func<MODEL, ContentPage> CreateItemPageDelegate
    {
        get => _createItemPageDelegate;

        set
        {
            if (_createItemPageDelegate == value)
                return;

            _createItemPageDelegate = value;
            // The base delegate receives an object and this wrapper casts it to MODEL, so passing
            // an object that is not a MODEL throws InvalidCastException.
            base.CreateItemPageDelegate = x => _createItemPageDelegate((MODEL)x);
        }
    }

    public MODEL SelectedItem
    {
        // A null base value gives default(MODEL), for example 0 when MODEL is int; casting null to
        // a value type would throw.
        get => base.SelectedItem != null ? (MODEL)base.SelectedItem : default;
        set => base.SelectedItem = value;
    }
}
