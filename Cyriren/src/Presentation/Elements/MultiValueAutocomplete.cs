/*
 * Editor for a list of values chosen through an autocomplete input. The untyped base owns the
 * ItemsView that shows the chosen values, the input it parents to itself, a count limit and a
 * refresh hook. The typed subclass stores the values as a MODEL array, builds its input from
 * BuildAutocompleteDelegate and decides removability through CanRemoveValueDelegate.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using Cyriren.Utils;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

[EditorBrowsable(EditorBrowsableState.Never)]
public abstract class MultiValueAutocomplete : Entry, ICaption
{
	internal MultiValueAutocomplete(string caption)
		: base(caption)
	{
		// The empty view's text is cleared, so an empty list shows no placeholder message.
		this.ItemsView.EmptyContent.Text = null;
	}

	internal sealed override bool IsContainer => true;
	internal ItemsView ItemsView { get; } = new ItemsView();
	internal abstract ItemSelectorInput BuildInput();
	internal abstract bool CanRemove(object value, int index);
	internal abstract int CompareItems(object x, object y);
	internal abstract bool AllowManualOrdering { get; }

	private ItemSelectorInput _input;
	internal ItemSelectorInput Input
	{
		get => _input;
		set
		{
			if (_input == value)
				return;

			// The previous input is detached before the new one is attached, so the old input no
			// longer points at this element.
			if (_input != null)
				_input.Parent = null;

			_input = value;
			if (_input != null)
				_input.Parent = this;

			FirePropertyChanged(nameof(this.Input));
		}
	}

	private int _valuesCountLimit;
	public int ValuesCountLimit
	{
		get => _valuesCountLimit;
		set
		{
			if (_valuesCountLimit == value)
				return;
			_valuesCountLimit = value;
			FirePropertyChanged(nameof(this.ValuesCountLimit));
		}
	}

	internal Action RefreshDelegate { get; set; }

	public void Refresh()
	{
		// Does nothing until RefreshDelegate has been assigned.
		RefreshDelegate?.Invoke();
	}
}

public class MultiValueAutocomplete<MODEL> : MultiValueAutocomplete
{
	public MultiValueAutocomplete(string caption)
		: base(caption)
	{
		ValidationRules = new ValidationRulesList<MultiValueAutocomplete<MODEL>>(this);
	}

	public ValidationRulesList<MultiValueAutocomplete<MODEL>> ValidationRules { get; }
	internal override ValidationRulesList GetValidationRules() => this.ValidationRules;

	private Func<Autocomplete<MODEL>> _buildAutocompleteDelegate;
	public Func<Autocomplete<MODEL>> BuildAutocompleteDelegate
	{
		get => _buildAutocompleteDelegate;
		set => SetProperty(ref _buildAutocompleteDelegate, value);
	}

	private Func<MODEL, int, bool> _canRemoveValueDelegate = null;
	public Func<MODEL, int, bool> CanRemoveValueDelegate
	{
		get => _canRemoveValueDelegate;
		set
		{
			if (_canRemoveValueDelegate == value)
				return;
			_canRemoveValueDelegate = value;
			FirePropertyChanged(nameof(this.CanRemoveValueDelegate));
			// Refreshes so that the new rule can be applied through RefreshDelegate.
			Refresh();
		}
	}
	internal override bool CanRemove(object value, int index)
	{
		// Without a delegate, every value may be removed.
		if (this.CanRemoveValueDelegate == null)
			return true;
		return this.CanRemoveValueDelegate((MODEL)value, index);
	}

	internal override ItemSelectorInput BuildInput()
	{
		return this.BuildAutocompleteDelegate?.Invoke();
	}

	private MODEL[] _value = null;
	public MODEL[] Value
	{
		get => _value;
		set
		{
			// A non-empty array holding only nulls is stored as null: [null, null] becomes null,
			// while [null, x] is kept. An empty array is not normalized.
			if (value != null && value.Any())
			{
				bool isEmptyArray = true;
				foreach (var itemValue in value)
				{
					if (itemValue != null)
					{
						isEmptyArray = false;
						break;
					}
				}

				if (isEmptyArray)
					value = null;
			}

			if (IsEquals(_value, value))
				return;
			_value = value;
			this.FirePropertyChanged(nameof(this.Value));
		}
	}

	private static bool IsEquals(MODEL[] x, MODEL[] y)
	{
		if (x == null && y == null)
			return true;
		if (x == null)
			return false;
		if (y == null)
			return false;
		if (x == y)
			return true;

		// Compares element by element with default equality, so two distinct arrays with the same
		// elements count as equal and raise no change.
		return x.SequenceEqual(y);
	}

	internal override bool IsValueEquals(object oldValue, object newValue)
	{
		return IsEquals((MODEL[])oldValue, (MODEL[])newValue);
	}
	internal override object GetValue() => Value;

	internal override void SetValue(object value)
	{
		// A value that is not enumerable leaves Value unchanged.
		if (value is MODEL[] arrayValue)
		{
			Value = arrayValue;
		}
		if (value is IEnumerable<MODEL> enumerable)
		{
			Value = enumerable?.ToArray();
		}
		if (value is System.Collections.IEnumerable generic)
		{
			Value = generic?.OfType<MODEL>().ToArray();
		}
	}

	internal override bool AllowManualOrdering => true;
	internal override int CompareItems(object x, object y)
	{
		return default;
	}
}

public static class MultiValueAutocompleteExtensionMethods
{
	/// <summary>
	/// Attaches a new Expander and returns the same instance for chaining.
	/// </summary>
	public static T UseExpander<T>(this T self)
		where T : MultiValueAutocomplete
	{
		self.Expander = new Expander();
		return self;
	}
}
