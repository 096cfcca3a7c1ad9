/*
 * Typed layer over the untyped item selector. It casts values to MODEL and adapts typed delegates
 * (formatting, display text, equality, new-value building, selection checks) into the object-based
 * hooks the base class calls. Selection checks feed two paths: SetValue turns a disallowed value
 * into null, and RegisterBuildItemDelegate marks disallowed items in the list. Fallbacks to the
 * default delegates are chosen at call time, so a formatter or equator assigned later still takes
 * effect.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Cyriren.Utils;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

public abstract class ItemSelectorInput<MODEL> : ItemSelectorInput
{
	internal ItemSelectorInput(string caption, IDataSource dataSource)
		: base(caption, dataSource)
	{
	}

	public void RegisterBuildItemDelegate(Func<MODEL, Item<MODEL>> buildItemDelegate)
	{
		// Wraps the caller's builder. Allowed values pass through unchanged. For a disallowed
		// value, an ICommonItem gets the message as its attention text; any other item is wrapped
		// in a read-only item that shows the message beneath it.
		Func<MODEL, Item<MODEL>> buildItemWithErrors = x =>
		{
			var item = buildItemDelegate(x);
			var cannotSelect = !CanSelectValue(x, out var message);
			if (cannotSelect)
			{
				if (item is ICommonItem commonItem)
				{
					commonItem.AttentionMessage = message;
					return item;
				}
			}

			if (!cannotSelect)
				return item;

			return new ReadonlyValueItem<MODEL>(item, message);
		};
		this.ItemsView.RegisterItemBuilder(buildItemWithErrors);
	}

	private Func<MODEL, MODEL, bool> _valueEquator = null;
	public Func<MODEL, MODEL, bool> ValueEquator
	{
		get => _valueEquator;
		set
		{
			if (_valueEquator == value)
				return;
			_valueEquator = value;
			FirePropertyChanged(nameof(this.ValueEquator));
		}
	}

	private Func<MODEL, string> _valueFormatter;
	public Func<MODEL, string> ValueFormatter
	{
		get => _valueFormatter;
		set
		{
			if (!SetProperty(ref _valueFormatter, value))
				return;

			// Re-renders the current text so a new formatter shows at once; SetProperty returns
			// false when nothing changed.
			this.Text = FormatValue(this.Value);
		}
	}

	private Func<MODEL, string> _displayTextDelegate = null;
	public Func<MODEL, string> DisplayTextDelegate
	{
		get => _displayTextDelegate;
		set
		{
			_displayTextDelegate = value;
			// The base delegate ignores its argument and always renders this.Value, using the
			// formatter path when no display delegate is set.
			base.DisplayTextDelegate = x => (_displayTextDelegate ?? DefaultGetDisplayText).Invoke(this.Value);
		}
	}
	private string DefaultGetDisplayText(MODEL value)
	{
		return (this.ValueFormatter ?? DefaultValueFormatter).Invoke(value);
	}

	private Func<string, MODEL> _buildNewValueDelegate;
	public Func<string, MODEL> BuildNewValueDelegate
	{
		get => _buildNewValueDelegate;
		set
		{
			if (!SetProperty(ref _buildNewValueDelegate, value))
				return;

			// A null typed delegate becomes one that returns null, so the base never holds a null
			// delegate; the lambda reads the field on each call.
			base.BuildNewValueDelegate = _buildNewValueDelegate == null ? pattern => null : pattern => _buildNewValueDelegate(pattern);
		}
	}

	private CanSelectValueHandler<MODEL> _canSelectValueDelegate = null;
	public CanSelectValueHandler<MODEL> CanSelectValueDelegate
	{
		get => _canSelectValueDelegate;
		set
		{
			if (_canSelectValueDelegate == value)
				return;
			_canSelectValueDelegate = value;

			// A new rule applies at once: a current value it rejects is cleared before the change
			// is announced.
			if (base.Value != null)
			{
				if (!CanSelectValue(base.Value, out var message))
				{
					base.Value = null;
				}
			}

			FirePropertyChanged(nameof(this.CanSelectValueDelegate));
		}
	}
	internal override bool CanSelectValue(object value, out string message)
	{
		if (this.CanSelectValueDelegate == null)
		{
			message = null;
			return true;
		}
		return this.CanSelectValueDelegate((MODEL)value, out message);
	}

	internal override object DefaultValue => default(MODEL);
	public new MODEL Value
	{
		get => (MODEL)base.Value;
		set => base.Value = value;
	}

	internal override bool IsValueEquals(object x, object y)
	{
		// Nulls are settled here, so the custom and default equators only ever compare two
		// non-null values.
		if (x == null && y == null)
			return true;
		if (x == null)
			return false;
		if (y == null)
			return false;
		return (this.ValueEquator ?? DefaultValueEquator).Invoke((MODEL)x, (MODEL)y);
	}

	internal override void SetValue(object value)
	{
		// Null and disallowed values both store null, so a value whose check fails leaves the
		// selector empty.
		if (value == null || !this.CanSelectValue(value, out var message))
		{
			base.SetValue(null);
			return;
		}

		base.SetValue((MODEL)value);
	}

	internal sealed override string FormatValue(object value)
	{
		if (value == null)
			return null;
		return (ValueFormatter ?? DefaultValueFormatter).Invoke((MODEL)value);
	}

	private static string DefaultValueFormatter(MODEL value)
	{
		if (value == null)
			return null;
		return value.ToString();
	}

	private static bool DefaultValueEquator(MODEL x, MODEL y)
	{
		return ValueEquator<MODEL>.IsEquals(x, y);
	}
}
