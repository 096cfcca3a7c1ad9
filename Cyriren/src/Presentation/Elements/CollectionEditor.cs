using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Cyriren.Presentation.Elements
{
	/// <summary>
	/// Редактор коллекции: список объектов, строка добавления нового объекта и страница
	/// редактирования, открываемая по выбору объекта.
	/// </summary>
	public abstract class CollectionEditor : Entry
	{
		bool _allowDeleteItems = true;
		bool _allowOrderItems = true;
		Func<object, EditFormPage> _createItemEditPageDelegate;

		internal CollectionEditor(string caption) : base(caption)
		{
			ItemsView.Parent = this;
			NewItem.Parent = this;
		}

		internal sealed override bool IsContainer => true;

		internal ItemsView ItemsView { get; } = new ItemsView();

		/// <summary>
		/// Строка добавления нового объекта.
		/// </summary>
		internal Item NewItem { get; } = new SimpleItem("Добавить");

		/// <summary>
		/// Объекты коллекции.
		/// </summary>
		internal abstract IList Objects { get; }

		/// <summary>
		/// Выбранный объект.
		/// </summary>
		public object SelectedItem
		{
			get => ItemsView.SelectedItemModel;
			set => ItemsView.SelectedItemModel = value;
		}

		public bool AllowDeleteItems
		{
			get => _allowDeleteItems;
			set => SetProperty(ref _allowDeleteItems, value);
		}

		public bool AllowOrderItems
		{
			get => _allowOrderItems;
			set => SetProperty(ref _allowOrderItems, value);
		}

		/// <summary>
		/// Создаёт страницу редактирования объекта; null - новый объект.
		/// </summary>
		public Func<object, EditFormPage> CreateItemEditPageDelegate
		{
			get => _createItemEditPageDelegate;
			set => SetProperty(ref _createItemEditPageDelegate, value);
		}
	}

	public class CollectionEditor<MODEL> : CollectionEditor
		where MODEL : class
	{
		readonly CollectionEditorDataSource<MODEL> _dataSource;

		public CollectionEditor(string caption = null) : base(caption)
		{
			_dataSource = new CollectionEditorDataSource<MODEL>(this);
			_dataSource.Data.Wrap(Items);
			ItemsView.DataSource = _dataSource;
			ValidationRules = new ValidationRulesList<CollectionEditor<MODEL>>(this);
			// Any change of the collection is a change of the value.
			Items.CollectionChanged += (_, _) => FirePropertyChanged(nameof(Value));
		}

		public BatchObservableCollection<MODEL> Items { get; } = new BatchObservableCollection<MODEL>();

		internal override IList Objects => Items;

		public GroupingSourceSettings<MODEL> Grouping => _dataSource.Grouping;

		public new Func<MODEL, EditFormPage> CreateItemEditPageDelegate
		{
			set => base.CreateItemEditPageDelegate = value == null ? null : x => value((MODEL)x);
		}

		public void RegisterItemBuilder(Func<MODEL, Item<MODEL>> buildItemDelegate) => ItemsView.RegisterItemBuilder(buildItemDelegate);

		public ValidationRulesList<CollectionEditor<MODEL>> ValidationRules { get; }

		internal override ValidationRulesList GetValidationRules() => ValidationRules;

		/// <summary>
		/// The value is a snapshot array of the collection.
		/// </summary>
		internal override object GetValue() => Items.ToArray();

		internal override void SetValue(object value)
		{
			var models = (value as IEnumerable)?.Cast<MODEL>().ToList() ?? new List<MODEL>();
			Items.BeginUpdate();
			try
			{
				Items.Clear();
				foreach (var model in models)
					Items.Add(model);
			}
			finally
			{
				Items.EndUpdate();
			}
		}
	}
}
