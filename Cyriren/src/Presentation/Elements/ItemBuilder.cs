/*
 * Builders that turn a model into an Item for one model type. The generic form wraps a typed
 * delegate, so an object of another type yields null and a caller can move on to the next builder.
 * Equality and the hash code use only ModelType, so two builders for the same type count as
 * duplicates. Priority is derived from that type as well.
 */
using System;
using System.Text.Json.Serialization;
using Cyriren.Utils;

namespace Cyriren.Presentation.Elements
{
	internal sealed class ItemBuilder<MODEL> : ItemBuilder
	{
		public ItemBuilder(Func<MODEL, Item<MODEL>> buildItemDelegate) : base(
			typeof(MODEL),
			(x) => {
				if (x is MODEL m) return buildItemDelegate(m);
				else return null;
			}
			)
		{
		}
	}

	internal class ItemBuilder : IPrioritizedObject
	{
		readonly Func<object, Item> _buildItemDelegate;

		public ItemBuilder(Type modelType, Func<object, Item> buildItemDelegate)
		{
			this.ModelType = modelType;
			this._buildItemDelegate = buildItemDelegate;
		}

		public Type ModelType { get; }
		public Item BuildItem(object model)
		{
			return this._buildItemDelegate(model);
		}

		IPriority IPrioritizedObject.Priority => new Priority(this.ModelType);

		public override bool Equals(object obj)
		{
			return this.ModelType == (obj as ItemBuilder)?.ModelType;
		}
		public override int GetHashCode()
		{
			return 434697 ^ this.ModelType.GetHashCode();
		}

	}
}
