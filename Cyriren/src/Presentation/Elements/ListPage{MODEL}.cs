/*
 * Typed list page that creates its data source in the constructor and puts typed wrappers over the
 * base page's untyped item-page delegate and selection.
 */
using System;
using System.Linq;

namespace Cyriren.Presentation.Elements
{
    public abstract class ListPage<MODEL> : ListPage
    {
        readonly ListPageDataSource<MODEL> _dataSource;

        protected ListPage()
        {
            // The base constructor has already set up ItemsView, which the data source assigns its
            // ModernDataSource to.
            _dataSource = new ListPageDataSource<MODEL>(this);
        }

        public ListPageDataSource<MODEL> DataSource => _dataSource;
        public ListPageFilterSettings<MODEL> Filtering => DataSource.Filtering;

        public void RegisterBuildItemDelegate<T>(Func<T, Item<T>> buildItemDelegate) => ItemsView.RegisterItemBuilder(buildItemDelegate);
        public void RegisterBuildItemDelegate(Func<MODEL, Item<MODEL>> buildItemDelegate) => ItemsView.RegisterItemBuilder(buildItemDelegate);

        Func<MODEL, Page> _createItemPageDelegate;
        public Func<MODEL, Page> CreateItemPageDelegate
        {
            get => _createItemPageDelegate;
            set
            {
                if (_createItemPageDelegate == value)
                    return;

                _createItemPageDelegate = value;
                // The wrapper reads the field on each call and casts the model to MODEL; setting
                // null also clears the untyped delegate.
                base.CreateItemPageDelegate = value != null ? x => _createItemPageDelegate((MODEL)x) : null;
            }
        }

        public new MODEL SelectedModel
        {
            // With no selection this returns default(MODEL), for example 0 when MODEL is int.
            get => base.SelectedModel != null ? (MODEL)base.SelectedModel : default(MODEL);
            set => base.SelectedModel = value;
        }

        /// <summary>
        /// Matches by equality on the model, so for value types an equal value is found too.
        /// Returns null when nothing matches.
        /// </summary>
        public Item GetModelItem(MODEL model) => ItemsView.Items.FirstOrDefault(x => Equals(x.Model, model));
    }
}
