/*
 * Untyped base for list pages. It hosts an items view, relays the view's selection as
 * SelectedModel, and keeps the empty-list text on the view itself.
 */
using System;
using System.ComponentModel;

namespace Cyriren.Presentation.Elements
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class ListPage : ItemsPage
	{
        internal ListPage()
        {
            AutoSelectFirstItem = true;

            // The ItemsView initializer has already run, so the view can be parented and watched
            // here.
            ItemsView.Parent = this;
            ItemsView.PropertyChanged += OnItemsViewPropertyChanged;
        }
        internal ItemsView ItemsView { get; } = new ItemsView();

        bool _autoSelectFirstItem;
        public bool AutoSelectFirstItem
        {
            get => _autoSelectFirstItem;
            set => SetProperty(ref _autoSelectFirstItem, value);
        }

        public string ListEmptyText
        {
            get => ItemsView.EmptyContent.Text;
            set
            {
                // Skips both the write and the notification when the text is unchanged.
                if (ListEmptyText == value)
                    return;

                ItemsView.EmptyContent.Text = value;
                FirePropertyChanged(nameof(ListEmptyText));
            }
        }

        /// <summary>
        /// Raises no notification of its own; SelectedModel changes are announced when the items
        /// view reports a SelectedItem change.
        /// </summary>
        internal object SelectedModel
        {
            get => ItemsView.SelectedItemModel;
            set => ItemsView.SelectedItemModel = value;
        }

        Func<object, Page> _createItemPageDelegate;
        internal Func<object, Page> CreateItemPageDelegate
        {
            get => _createItemPageDelegate;
            set => SetProperty(ref _createItemPageDelegate, value);
        }

        void OnItemsViewPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ItemsView.SelectedItem))
                FirePropertyChanged(nameof(SelectedModel));
        }

        public event Action ItemsChanged;
        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        internal void FireItemsChanged() => ItemsChanged?.Invoke();

        public new NavigationManager Navigation => base.Navigation;

        internal override Element ItemsContainer => ItemsView;
    }
}
