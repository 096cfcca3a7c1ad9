/*
 * Single-object editor with an autocomplete input. The untyped base keeps the value in its own
 * field, parents an un-underlined hyperlink, the displayed item and the input to itself, and
 * tracks an ObjectState that is reset to Null whenever the value becomes null. The typed subclass
 * filters values to MODEL. It also adapts typed delegates for editing and creating objects into
 * the base's parameterless or string-based delegates, which read the current value or typed field
 * when invoked.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Cyriren.Utils;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

[EditorBrowsable(EditorBrowsableState.Never)]
public abstract class ObjectEditorWithAutocomplete : Entry, ICaption
{
	internal ObjectEditorWithAutocomplete(string caption)
		: base(caption)
	{
		this.Hyperlink.Parent = this;
	}

	internal sealed override bool IsContainer => true;
	internal Hyperlink Hyperlink { get; } = new Hyperlink()
	{
		Underline = false
	};
	internal abstract ItemSelectorInput BuildInput();

	private Item _item;
	internal Item Item
	{
		get => _item;
		set
		{
			if (_item == value)
				return;

			// The old item is detached before the new one is attached.
			if (_item != null)
				_item.Parent = null;

			_item = value;
			if (_item != null)
				_item.Parent = this;

			FirePropertyChanged(nameof(this.Item));
		}
	}

	private ItemSelectorInput _input;
	internal ItemSelectorInput Input
	{
		get => _input;
		set
		{
			if (_input == value)
				return;

			// Same reparenting order as Item: detach the old input first.
			if (_input != null)
				_input.Parent = null;

			_input = value;
			if (_input != null)
				_input.Parent = this;

			FirePropertyChanged(nameof(this.Input));
		}
	}

	public new object Value
	{
		get => base.Value;
		set
		{
			base.Value = value;
			// Clearing the value also resets the object state, so a null value never keeps an
			// earlier state.
			if (this.Value == null)
				this.ObjectState = ObjectState.Null;
		}
	}

	private ObjectState _objectState;
	public ObjectState ObjectState
	{
		get => _objectState;
		set => SetProperty(ref _objectState, value);
	}

	public bool AllowEditLoadedObjects { get; set; }

	internal Func<EditFormPage> CreateEditPageDelegate
	{
		get => _createEditPageDelegate;
		set => SetProperty(ref _createEditPageDelegate, value);
	}
	private Func<EditFormPage> _createEditPageDelegate;

	internal Func<string, object> CreateNewObjectDelegate
	{
		get => _createNewObjectDelegate;
		set => SetProperty(ref _createNewObjectDelegate, value);
	}
	private Func<string, object> _createNewObjectDelegate;

	public Func<string, string> BuildCreateNewObjectActionMessageDelegate
	{
		get => _buildCreateNewObjectActionMessageDelegate;
		set => SetProperty(ref _buildCreateNewObjectActionMessageDelegate, value);
	}
	private Func<string, string> _buildCreateNewObjectActionMessageDelegate;

	private object _value;

	internal override void SetValue(object value)
	{
		// Equal values are ignored, so no change notification is raised.
		if (IsValueEquals(_value, value))
			return;

		_value = value;
		this.FirePropertyChanged(nameof(this.Value));
	}

	internal override object GetValue() => _value;
}

public class ObjectEditorWithAutocomplete<MODEL> : ObjectEditorWithAutocomplete
{
	public ObjectEditorWithAutocomplete(string caption)
		: base(caption)
	{
		ValidationRules = new ValidationRulesList<ObjectEditorWithAutocomplete<MODEL>>(this);
	}

	public ValidationRulesList<ObjectEditorWithAutocomplete<MODEL>> ValidationRules { get; }
	internal override ValidationRulesList GetValidationRules() => ValidationRules;

	private Func<Autocomplete<MODEL>> _buildAutocompleteDelegate;
	public Func<Autocomplete<MODEL>> BuildAutocompleteDelegate
	{
		get => _buildAutocompleteDelegate;
		set => SetProperty(ref _buildAutocompleteDelegate, value);
	}

	internal override ItemSelectorInput BuildInput()
	{
		return BuildAutocompleteDelegate?.Invoke();
	}

	public new MODEL Value
	{
		get
		{
			if (base.Value != null)
				return (MODEL)base.Value;
			// An empty base value reads as default(MODEL), which avoids unboxing null when MODEL
			// is a value type.
			return default(MODEL);
		}
		set => base.Value = value;
	}

	internal override void SetValue(object value)
	{
		if (value != null)
		{
			// A value of any other type is stored as null rather than kept.
			if (!(value is MODEL))
				value = null;
		}

		base.SetValue(value);
	}

	private Func<MODEL, EditFormPage> _createEditPageDelegate = null;
	public Func<MODEL, EditFormPage> CreateEditPageDelegate
	{
		get => _createEditPageDelegate;
		set
		{
			if (_createEditPageDelegate == value)
				return;
			_createEditPageDelegate = value;

			// The base delegate is null exactly when no typed delegate is set.
			if (_createEditPageDelegate == null)
				base.CreateEditPageDelegate = null;
			else
				base.CreateEditPageDelegate = CreateItemPage;
		}
	}

	private Func<string, MODEL> _createNewObjectDelegate = null;
	public Func<string, MODEL> CreateNewObjectDelegate
	{
		get => _createNewObjectDelegate;
		set
		{
			if (_createNewObjectDelegate == value)
				return;
			_createNewObjectDelegate = value;

			if (_createNewObjectDelegate == null)
				base.CreateNewObjectDelegate = null;
			else
				base.CreateNewObjectDelegate = x => _createNewObjectDelegate(x);
		}
	}

	private EditFormPage CreateItemPage()
	{
		// With no value there is nothing to edit, so no page is built.
		if (this.Value == null)
			return null;
		return _createEditPageDelegate?.Invoke(this.Value);
	}
}
