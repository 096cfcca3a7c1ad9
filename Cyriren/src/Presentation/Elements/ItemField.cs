/*
 * A typed field that shows its Value as an item wrapped with an arrow. Registered builders are
 * kept in priority order, and for a given value the first builder returning a non-null item wins.
 * Without such a builder, a non-null value is wrapped in a simple item, and null is shown by a
 * shared text item holding EmptyText. Changing Value or registering a builder rebuilds Item. The
 * typed page delegate is adapted to the base class's parameterless one by reading Value at call
 * time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyriren.Utils;
using Cyriren.Presentation.Elements.CommonItems;

namespace Cyriren.Presentation.Elements;


public class ItemField<MODEL> : ItemField
{
	private MODEL _value;
	private Func<MODEL, Page> _createItemPageDelegate;
	private TextItem<string> _emptyItem = new("Пусто", x => x);
	private List<ItemBuilder> _itemBuilders = new();

	public ItemField(string caption = null) : base(caption)
	{
		// Builds the empty-text item at once, so a new field is not left hidden.
		this.Item = BuildItem(null);
	}
	public string EmptyText
	{
		get => this._emptyItem.Model;
		set => ((Internal.IModelBasedElement)this._emptyItem).Instance.Model = value;
	}
	public MODEL Value
	{
		get => this._value;
		set
		{
			if (ValueEquator<MODEL>.IsEquals(this._value, value)) return;
			this._value = value;
			this.FirePropertyChanged(nameof(Value));
			this.Item = this.BuildItem(value);
		}
	}
	public void RegisterBuildItemDelegate(Func<MODEL, Item<MODEL>> buildItemDelegate)
	{
		this.RegisterItemBuilder(buildItemDelegate);
	}

	public void RegisterItemBuilder<T>(Func<T, Item<T>> buildItemDelegate) where T : MODEL
	{
		var builder = new ItemBuilder<T>(buildItemDelegate);
		// A builder for an already registered type is ignored, since builder equality compares
		// only the model type.
		if (this._itemBuilders.Any(x => x.Equals(builder))) return;
		var list = new List<ItemBuilder>(this._itemBuilders);
		list.Add(builder);
		// A new list is sorted and swapped in, and Item is rebuilt so the current value can use
		// the new builder.
		this._itemBuilders = System.Service<IPrioritySolver>.GetInstance().Sort(list).ToList();
		this.Item = this.BuildItem(this.Value);
	}

	internal Item BuildItem(object model)
	{
		var item = this.CreateItem(model);
		if (item == null) return null;
		// A builder may leave Model unset; the source value is then filled in.
		if (item.Model == null) item.Model = model;
		return new ItemWithArrow(item);
	}

	Item CreateItem(object model)
	{
		Item item = null;
		foreach (var builder in this._itemBuilders)
		{
			item = builder.BuildItem(model);
			if (item != null) break;
		}
		if (item != null) return item;
		if (model != null) return new SimpleItem(model);
		return this._emptyItem;
	}

	public Func<MODEL, Page> CreateItemPageDelegate
	{
		get => this._createItemPageDelegate;
		set
		{
			if (this._createItemPageDelegate == value) return;
			this._createItemPageDelegate = value;
			if (this._createItemPageDelegate == null)
			{
				base.CreateItemPageDelegate = null;
				return;
			}
			base.CreateItemPageDelegate = this.CreateItemPage;
		}
	}
	private Page CreateItemPage()
	{
		// A null Value opens no page.
		if (this.Value == null) return null;
		return this._createItemPageDelegate?.Invoke(this.Value);
	}


}
