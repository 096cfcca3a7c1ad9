/*
 * Base for inputs that pick a value from an items view bound to a data source. The selected value
 * is kept apart from the typed text: SetValue and SetNewValue store it, raise Value, then set Text
 * to FormatValue of it. DisplayText is reported only if it actually changed. SetNewValue marks the
 * value as newly built (IsNewValue true) and SetValue clears that mark, each raising IsNewValue
 * only when the flag flips. An equal value only refreshes the text, and GetValue falls back to
 * DefaultValue while no value is stored.
 */
using System;
using System.ComponentModel;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

[EditorBrowsable(EditorBrowsableState.Never)]
public abstract class ItemSelectorInput : Input
{
	internal ItemSelectorInput(string caption, IDataSource dataSource)
		: base(caption)
	{
		// The view receives the data source and this input as its parent at construction;
		// DataSource reads the source back from the view.
		ItemsView.DataSource = dataSource;
		ItemsView.Parent = this;
	}

	internal IDataSource DataSource => ItemsView.DataSource;

	private bool _busy;
	public bool Busy
	{
		get => _busy;
		internal set => SetProperty(ref _busy, value);
	}

	private object _value = null;
	internal override object GetValue()
	{
		if (_value != null)
			return _value;

		return this.DefaultValue;
	}

	internal override void SetValue(object value)
	{
		// An equal value leaves the stored value and IsNewValue untouched but still rewrites Text,
		// replacing anything typed since.
		if (IsValueEquals(_value, value))
		{
			ResetValue(value);
			return;
		}

		var displayTextBefore = this.DisplayText;

		// Example: after SetNewValue(a), a call to SetValue(b) turns IsNewValue from true to false
		// and raises IsNewValue once.
		var isNewValue = _isNewValue;
		_isNewValue = false;

		_value = value;
		this.FirePropertyChanged(nameof(this.Value));
		if (isNewValue)
			this.FirePropertyChanged(nameof(this.IsNewValue));
		this.Text = this.FormatValue(_value);

		var displayTextAfter = this.DisplayText;
		if (displayTextBefore != displayTextAfter)
			this.FirePropertyChanged(nameof(this.DisplayText));
	}

	internal void SetNewValue(object value)
	{
		if (IsValueEquals(_value, value))
		{
			ResetValue(value);
			return;
		}

		var displayTextBefore = this.DisplayText;
		_value = value;

		var isNewValue = _isNewValue;
		_isNewValue = true;

		this.FirePropertyChanged(nameof(this.Value));
		if (!isNewValue)
			this.FirePropertyChanged(nameof(this.IsNewValue));
		this.Text = this.FormatValue(_value);
		if (displayTextBefore != this.DisplayText)
			this.FirePropertyChanged(nameof(this.DisplayText));
	}

	private void ResetValue(object value)
	{
		var displayTextBefore = this.DisplayText;

		this.Text = this.FormatValue(value);

		var displayTextAfter = this.DisplayText;
		if (displayTextBefore != displayTextAfter)
			this.FirePropertyChanged(nameof(this.DisplayText));
	}

	internal object GetItemValue(Item item)
	{
		return item.Model;
	}

	internal abstract object DefaultValue { get; }
	internal sealed override bool IsContainer => true;
	internal ItemsView ItemsView { get; } = new ItemsView();
	internal abstract string FormatValue(object value);
	internal abstract bool CanSelectValue(object value, out string message);

	private int _minPatternLength = 0;
	public int MinPatternLength
	{
		get => _minPatternLength;
		set => SetProperty(ref _minPatternLength, value);
	}

	/// <summary>
	/// Makes MaxLength public; the base setter clamps negatives to 0 and truncates Text to the new
	/// limit.
	/// </summary>
	public new int MaxLength
	{
		get => base.MaxLength;
		set => base.MaxLength = value;
	}

	private string _searchPattern;
	internal string SearchPattern
	{
		get => _searchPattern;
		set => SetProperty(ref _searchPattern, value);
	}

	private Func<string, object> _buildNewValueDelegate;
	internal Func<string, object> BuildNewValueDelegate
	{
		get => _buildNewValueDelegate;
		set => SetProperty(ref _buildNewValueDelegate, value);
	}

	private bool _isNewValue;
	public bool IsNewValue => _isNewValue;

	public override string ToString()
	{
		return "[AutocompleteInput: Text=" + this.Text + "]";
	}
}
