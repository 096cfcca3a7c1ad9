/*
 * Typed combo button over MODEL values: Items copies the given array into an observable collection
 * shown through a collection data source. A change to that collection, a new item array or a new
 * selection check each drop a selection that no longer fits. Text follows the selection through
 * ValueFormatter, which falls back to ToString.
 */
using System.Linq;

// ReSharper disable ConvertClosureToMethodGroup

namespace Cyriren.Presentation.Elements;

public sealed class ToolbarComboButton<MODEL> : ToolbarComboButton
{
    /// <summary>
    /// Because it is nested in a generic class, this cache exists once per closed MODEL type.
    /// </summary>
    private static class Defaults
    {
        public static Func<MODEL, string> Formatter;
    }

    private BatchObservableCollection<MODEL> _items;
    private Func<MODEL, string> _valueFormatter;
    private CanSelectValueHandler<MODEL> _canSelectValueDelegate;

    public ToolbarComboButton()
    {
        ItemsView.DataSource = new ModernDataSource();
        ItemsView.DataSource.Data.DisablePaging();
    }

    public MODEL[] Items
    {
        get => _items?.ToArray() ?? Array.Empty<MODEL>();
        set
        {
            // The selection is checked against the new array and cleared before the old collection
            // is unsubscribed and replaced.
            if (!value.Contains(SelectedModel))
                base.SelectedModel = null;

            if (_items != null)
                _items.CollectionChanged -= OnItemsChanged;

            // A fresh collection is built on each set, so later changes to the array passed in are
            // not tracked.
            _items = new BatchObservableCollection<MODEL>();
            _items.AddRange(value);
            _items.CollectionChanged += OnItemsChanged;
            DataSource.SetDataSource(new CollectionDataSource<MODEL>(_items));
        }
    }

    private void OnItemsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        // Runs after every change to the collection, so removing the selected model clears the
        // selection.
        if(!_items.Contains(SelectedModel))
            SelectedModel = default;
    }

    public void RegisterBuildItemDelegate(Func<MODEL, Item<MODEL>> buildItemDelegate)
    {
        ItemsView.RegisterItemBuilder(buildItemDelegate);
    }

    public Func<MODEL, string> ValueFormatter
    {
        // A null formatter reads as the shared default, created once per MODEL on first use.
        get => _valueFormatter ?? (Defaults.Formatter ??= DefaultValueFormatter);
        set
        {
            if (_valueFormatter == value)
                return;

            _valueFormatter = value;
            FirePropertyChanged(nameof(ValueFormatter));

            // Reformats the current selection so that Text uses the new formatter at once.
            Text = FormatValue(base.SelectedModel);
        }
    }

    internal sealed override string FormatValue(object value)
    {
        if (value == null)
            return null;

        return ValueFormatter((MODEL) value);
    }

    private static string DefaultValueFormatter(MODEL value)
    {
        if (value == null)
            return null;

        return value.ToString();
    }
    
    public CanSelectValueHandler<MODEL> CanSelectValueDelegate
    {
        get => _canSelectValueDelegate;
        set
        {
            if (_canSelectValueDelegate == value)
                return;

            _canSelectValueDelegate = value;

            // A stricter check clears a selection it now rejects, before the change event fires.
            if (base.SelectedModel != null && !CanSelectValue(base.SelectedModel, out _))
                base.SelectedModel = null;

            FirePropertyChanged(nameof(CanSelectValueDelegate));
        }
    }

    internal override bool CanSelectValue(object value, out string message)
    {
        // With no delegate, every value is allowed and no message is given.
        if (CanSelectValueDelegate == null)
        {
            message = null;
            return true;
        }

        return CanSelectValueDelegate((MODEL) value, out message);
    }

    internal override ModernDataSource DataSource => (ModernDataSource) ItemsView.DataSource;

    public new MODEL SelectedModel
    {
        // No selection reads as the default, also for a value-type MODEL.
        get => base.SelectedModel is MODEL model ? model : default;
        set => base.SelectedModel = value;
    }

    /// <summary>
    /// Items builds a new array on each read, so each check copies the collection.
    /// </summary>
    internal override bool IsContainsItem(object item) => Items.Contains((MODEL) item);

    public Item GetModelItem(MODEL model)
    {
        // Matches by equality against the item model, so a value-type model is found too, and
        // returns null when nothing matches.
        return ItemsView.Items.FirstOrDefault(x => Equals(x.Model, model));
    }
}
