/*
 * Untyped base for fields that show one Item with a caption and may open a page for it. The Item
 * setter moves ownership: the previous item's Parent is cleared before the new item's Parent is
 * set to this field. The field stays hidden with the reason "no item" while Item is null.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Text.Json.Serialization;
using Cyriren.Utils;

namespace Cyriren.Presentation.Elements
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class ItemField : Container, Internal.ICaption
	{
		Item _item;
		string _caption;
		Func<Page> _createItemPageDelegate;
		internal ItemField(string caption)
		{
			this._caption = caption;
		}
		internal Item Item
		{
			get => this._item;
			set
			{
				if (this._item == value) return;
				if (this._item != null)
				{
					this._item.Parent = null;
				}
				this._item = value;
				if (this._item != null)
				{
					this._item.Parent = this;
				}
				this.FirePropertyChanged(nameof(Item));
				this.HideIfTrueOrShow(this._item == null, "no item");
			}

		}

		public string Caption
		{
			get => this._caption;
			set => this.SetProperty(ref this._caption, value, nameof(Caption));
		}
		/// <summary>
		/// A parameterless page factory; the typed ItemField sets it to a method that passes its
		/// current Value.
		/// </summary>
		internal Func<Page> CreateItemPageDelegate
		{
			get => this._createItemPageDelegate;
			set => this.SetProperty(ref this._createItemPageDelegate, value, nameof(CreateItemPageDelegate));
		}
	}
}
