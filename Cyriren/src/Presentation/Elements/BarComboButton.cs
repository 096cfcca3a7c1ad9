/*
 * Implements a typed combo button over MODEL values. Assigned items are copied into an observable
 * collection that is exposed to the ItemsView through a non-paged ModernDataSource. Typed
 * formatter and selection-check delegates back the abstract hooks of the base class. Replacing
 * Items or changing the collection drops a selection that is no longer present, and the typed
 * SelectedModel forwards to the base property, which applies CanSelectValue and IsContainsItem.
 */
using Cyriren.Presentation.Elements.Internal;
using System;
using System.Linq;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;

namespace Cyriren.Presentation.Elements;

public sealed class BarComboButton<MODEL> : ApplicationBarComboButton
{
    private BatchObservableCollection<MODEL> _items;
    private Func<MODEL, string> _valueFormatter;
    private CanSelectValueHandler<MODEL> _canSelectValueDelegate;

    public BarComboButton(PanelIconType iconType) : base(iconType)
    {
        ItemsView.DataSource = new ModernDataSource();
        ItemsView.DataSource.Data.DisablePaging();
    }

    public BarComboButton(string text, PanelIconType iconType = PanelIconType.None) : base(text, iconType)
    {
        ItemsView.DataSource = new ModernDataSource();
        ItemsView.DataSource.Data.DisablePaging();
    }

    public MODEL[] Items
    {
        get => _items?.ToArray() ?? Array.Empty<MODEL>();
        set
        {
            // Items must not be null, because Contains and AddRange are called on it; the stale
            // selection is cleared while the old collection is still in place.
            if (!value.Contains(SelectedModel))
                base.SelectedModel = null;
            
            if (_items is not null)
                _items.CollectionChanged -= OnItemsChanged;

            // The old collection is unsubscribed first so its later changes no longer reach this
            // button; the new collection copies the caller's array rather than sharing it.
            _items = new BatchObservableCollection<MODEL>();
            _items.AddRange(value);
            _items.CollectionChanged += OnItemsChanged;
            DataSource.SetDataSource(new CollectionDataSource<MODEL>(_items));
        }
    }

    private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // Assigning default goes through the base setter, which stores it only if it passes
        // CanSelectValue and IsContainsItem, and null otherwise.
        if (!_items.Contains(SelectedModel))
            SelectedModel = default;
    }

    public void RegisterBuildItemDelegate(Func<MODEL, Item<MODEL>> buildItemDelegate)
    {
        ItemsView.RegisterItemBuilder(buildItemDelegate);
    }

    public Func<MODEL, string> ValueFormatter
    {
        get => _valueFormatter ?? DefaultValueFormatter;
        set
        {
            if (_valueFormatter == value)
                return;

            _valueFormatter = value;
            FirePropertyChanged(nameof(ValueFormatter));
            // Text is rebuilt at once so the shown value follows the new formatter; a null
            // formatter falls back to DefaultValueFormatter through the getter.
            Text = FormatValue(SelectedModel);
        }
    }

    internal override string FormatValue(object value)
    {
        if (value is null)
            return null;
        
        return ValueFormatter.Invoke((MODEL)value);
    }

    private static string DefaultValueFormatter(MODEL value)
    {
        if (value is null)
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
            // The new rule is applied to the current selection at once: if the selection now
            // fails, it is cleared before the change notification.
            if (base.SelectedModel is not null && !CanSelectValue(base.SelectedModel, out _))
                base.SelectedModel = null;
            FirePropertyChanged(nameof(CanSelectValueDelegate));
        }
    }

    internal override bool CanSelectValue(object value, out string message)
    {
        if (CanSelectValueDelegate == null)
        {
            message = null;
            return true;
        }

        // Any value reaching here is cast to MODEL, so a value of another type throws
        // InvalidCastException.
        return CanSelectValueDelegate((MODEL)value, out message);
    }

    internal override ModernDataSource DataSource => (ModernDataSource)ItemsView.DataSource;

    [AllowNull]
    public new MODEL SelectedModel
    {
        // A stored value that is null or not a MODEL reads back as default(MODEL).
        get => base.SelectedModel is MODEL model ? model : default;
        set => base.SelectedModel = value;
    }

    internal override bool IsContainsItem(object item)
    {
        // Membership goes through Items, which copies the collection into a new array on every
        // call.
        return Items.Contains((MODEL)item);
    }

    public Item GetModelItem(MODEL model)
    {
        // Models are matched by equality, so an equal but distinct instance is found too.
        return ItemsView.Items.FirstOrDefault(x => Equals(x.Model, model));
    }
}
