/*
 * Label bound to a typed value. Setting Value re-renders Text through Formatter, whose default
 * formats dates as day, full month name and four-digit year, and other values with ToString.
 */
using System;
using System.Runtime.CompilerServices;
using Cyriren;

namespace Cyriren.Presentation.Elements;

public class Label<T> : Label
{
	public Label()
	{
		// Date labels are limited to a single line.
		if (typeof(T) == typeof(DateTime) || typeof(T) == typeof(DateTime?))
			this.Lines = 1;
	}

	private T _value;
	public T Value
	{
		get => _value;
		set
		{
			if (ValueEquator<T>.IsEquals(this.Value, value))
				return;
			_value = value;
			this.FirePropertyChanged(nameof(this.Value));
			this.Text = Formatter.Invoke(_value);
		}
	}

	public new string Text
	{
		get => base.Text;
		internal set => base.Text = value;
	}

	private Func<T, string> _formatValue = DefaultValueFormatter;
	public Func<T, string> Formatter
	{
		get => _formatValue;
		set
		{
			if (value == _formatValue)
				return;

			// Null restores the default formatter; the text is re-rendered either way.
			_formatValue = value ?? DefaultValueFormatter;
			this.Text = _formatValue(_value);
		}
	}

	private static string DefaultValueFormatter(T value)
	{
		if (value == null)
			return null;

		if (value is DateTime x)
			return x.ToString("dd MMMM yyyy");

		return value.ToString();
	}
}
