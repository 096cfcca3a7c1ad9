/*
 * Presents a container of checkboxes whose selection is a list of objects, all of which must come
 * from Items. Changing Items re-checks the current selection, and a null or non-list value is
 * treated as an empty list.
 */
namespace Cyriren.Presentation.Elements;

using System.Collections.Generic;
using System.Linq;
using Cyriren.Presentation.Elements.Internal;

public class CheckboxGroup : Entry, ICaption {
	internal sealed override bool IsContainer { get; } = true;

	internal BatchObservableCollection<Checkbox> Checkboxes { get; } = [];

	private IReadOnlyList<object> _items = [];
	private IReadOnlyList<object> _value = [];

	public CheckboxGroup(string? caption = null) : base(caption) {
		AttachChildrenCollection(Checkboxes);

		ValidationRules = new(this);
	}

	public IReadOnlyList<object> Items {
		get { return _items; }
		set {
			if(value == null) {
				value = [];
			}

			// Assigning a sequence with equal elements does nothing, so no change notification
			// fires.
			if(_items.SequenceEqual(value)) {
				return;
			}

			_items = value;
			FirePropertyChanged();
			// Re-applies the current selection to the new Items; SetValue keeps the old list if
			// any selected element is no longer among them.
			SetValue(Value);
		}
	}

	private System.Func<object, string>? _getValueTextDelegate;
	public System.Func<object, string>? GetValueTextDelegate {
		get { return _getValueTextDelegate; }
		set { SetProperty(ref _getValueTextDelegate, value); }
	}

	private System.Func<object, string>? _getValueDescriptionDelegate;
	public System.Func<object, string>? GetValueDescriptionDelegate {
		get { return _getValueDescriptionDelegate; }
		set { SetProperty(ref _getValueDescriptionDelegate, value); }
	}

	public new string? Prompting {
		get { return base.Prompting; }
		set { base.Prompting = value; }
	}

	public new IReadOnlyList<object> Value {
		get { return (IReadOnlyList<object>)base.Value!; }
		set { base.Value = value; }
	}

	internal override void SetValue(object? value) {
		// For example, [a, c] with Items [a, b] is rejected because c equals no item by
		// Object.Equals.
		var listValue = value as IReadOnlyList<object> ?? [];
		if(listValue.Any(x => !Items.Any(item => System.Object.Equals(x, item)))) {
			return;
		}

		_value = listValue;
		FirePropertyChanged(nameof(Value));
	}

	internal override object GetValue() {
		return _value;
	}

	internal override bool IsValueEquals(object? oldValue, object? newValue) {
		var oldListValue = (oldValue is IReadOnlyList<object> list ? list : null) ?? [];
		var newListValue = newValue as IReadOnlyList<object> ?? [];

		// The comparison follows order, so [a, b] and [b, a] count as different.
		return oldListValue.SequenceEqual(newListValue);
	}

	public new ValidationRulesList<CheckboxGroup> ValidationRules { get; }
	internal override ValidationRulesList GetValidationRules() {
		return ValidationRules;
	}
}
