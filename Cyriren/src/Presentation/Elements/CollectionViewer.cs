/*
 * Read-only collection view. The untyped base owns the ItemsView, forwards selection to it and
 * stores the empty-list text and an item page factory. The generic subclass attaches a typed data
 * source and exposes its data, grouping and sorting settings.
 */
using System;
using System.Collections.Generic;

namespace Cyriren.Presentation.Elements
{
	/// <summary>
	/// Просмотр коллекции: список объектов и страница просмотра, открываемая по выбору объекта.
	/// </summary>
	public abstract class CollectionViewer : Control
	{
		string _noItemsText;
		Func<object, Page> _createItemViewPageDelegate;

		internal CollectionViewer()
		{
			ItemsView.Parent = this;
		}

		internal sealed override bool IsContainer => true;

		internal ItemsView ItemsView { get; } = new ItemsView();

		/// <summary>
		/// Выбранный объект.
		/// </summary>
		public object SelectedItem
		{
			// Selection lives only in ItemsView; this property forwards both ways.
			get => ItemsView.SelectedItemModel;
			set => ItemsView.SelectedItemModel = value;
		}

		/// <summary>
		/// Текст пустого списка.
		/// </summary>
		public string NoItemsText
		{
			get => _noItemsText;
			set
			{
				// SetProperty returns false for an unchanged value, so ItemsView.EmptyContent.Text
				// is written only on a real change.
				if (!SetProperty(ref _noItemsText, value))
					return;
				ItemsView.EmptyContent.Text = value;
			}
		}

		/// <summary>
		/// Создаёт страницу просмотра объекта.
		/// </summary>
		public Func<object, Page> CreateItemViewPageDelegate
		{
			get => _createItemViewPageDelegate;
			set => SetProperty(ref _createItemViewPageDelegate, value);
		}
	}

	public class CollectionViewer<MODEL> : CollectionViewer
	{
		readonly CollectionViewerDataSource<MODEL> _dataSource;

		public CollectionViewer()
		{
			// The same data source instance is given to ItemsView and backs Data, Grouping and
			// Sorting, so settings made through them apply to the shown list.
			_dataSource = new CollectionViewerDataSource<MODEL>(this);
			ItemsView.DataSource = _dataSource;
		}

		public DataSourceSettings<MODEL> Data => _dataSource.Data;

		public CollectionViewerGroupingSourceSettings<MODEL> Grouping => _dataSource.Grouping;

		public CollectionViewerSortingSourceSettings<MODEL> Sorting => _dataSource.Sorting;

		public new Func<MODEL, Page> CreateItemViewPageDelegate
		{
			// The typed delegate is wrapped in one that casts each object to MODEL, so a selected
			// object of another type throws InvalidCastException; null clears the base delegate.
			set => base.CreateItemViewPageDelegate = value == null ? null : x => value((MODEL)x);
		}

		public void RegisterItemBuilder(Func<MODEL, Item<MODEL>> buildItemDelegate) => ItemsView.RegisterItemBuilder(buildItemDelegate);
	}
}
