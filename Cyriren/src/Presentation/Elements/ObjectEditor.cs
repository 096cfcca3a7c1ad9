using System;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Поле-объект: значение показывается элементом списка, а нажатие на него открывает страницу
/// редактирования объекта.
/// </summary>
public class ObjectEditor : Entry, ICaption
{
	public ObjectEditor(string caption = null)
		: base(caption)
	{
		ValidationRules = new ValidationRulesList<ObjectEditor>(this);
	}

	internal sealed override bool IsContainer => true;

	private Item _item;
	/// <summary>
	/// Элемент, которым показано значение.
	/// </summary>
	public Item Item
	{
		get => _item;
		set
		{
			if (_item == value)
				return;

			// The old item is detached before the new one is attached, so each item has at most
			// one parent.
			if (_item != null)
				_item.Parent = null;

			_item = value;
			if (_item != null)
				_item.Parent = this;

			FirePropertyChanged(nameof(this.Item));
		}
	}

	private Func<EditFormPage> _createItemPageDelegate;
	/// <summary>
	/// Создаёт страницу редактирования; without it a hit on the item opens nothing.
	/// </summary>
	public Func<EditFormPage> CreateItemPageDelegate
	{
		get => _createItemPageDelegate;
		set => SetProperty(ref _createItemPageDelegate, value);
	}

	public new object Value
	{
		get => base.Value;
		set => base.Value = value;
	}

	public ValidationRulesList<ObjectEditor> ValidationRules { get; }
	internal override ValidationRulesList GetValidationRules() => ValidationRules;

	private object _value;

	internal override void SetValue(object value)
	{
		// No change event is raised when the new value equals the current one.
		if (IsValueEquals(_value, value))
			return;

		_value = value;
		this.FirePropertyChanged(nameof(this.Value));
	}

	internal override object GetValue() => _value;
}
