namespace Cyriren.Presentation.Elements;

using Cyriren.Presentation.Elements.Internal;

/// <summary>
/// Флажок: одно значение да/нет с подписью и необязательным описанием под ней.
/// </summary>
public class Checkbox : Entry, ICheckbox {
	private bool _value;
	private string? _description;

	public Checkbox(string? caption = null) : base(caption) {
		ValidationRules = new(this);
	}

	/// <summary>
	/// Текст под подписью флажка.
	/// </summary>
	public string? Description {
		get { return _description; }
		set { SetProperty(ref _description, value); }
	}

	public new bool Value {
		get { return _value; }
		set { SetProperty(ref _value, value); }
	}

	/// <summary>
	/// Null reads as unchecked, since the flag has only two states here.
	/// </summary>
	bool? ICheckbox.Checked {
		get { return Value; }
		set { Value = value ?? false; }
	}

	internal override object GetValue() {
		return _value;
	}

	/// <summary>
	/// Null and non-bool values untick the flag.
	/// </summary>
	internal override void SetValue(object? value) {
		Value = value is bool b && b;
	}

	internal override bool IsValueEquals(object? oldValue, object? newValue) {
		return Equals(oldValue, newValue);
	}

	public ValidationRulesList<Checkbox> ValidationRules { get; }
	internal override ValidationRulesList GetValidationRules() {
		return ValidationRules;
	}
}
