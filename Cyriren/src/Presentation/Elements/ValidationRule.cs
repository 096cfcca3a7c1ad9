namespace Cyriren.Presentation.Elements;

/// <summary>
/// A validation rule: a function from the entry to a result; a null result means the rule is
/// skipped.
/// </summary>
public class ValidationRule
{
    private readonly Func<Entry, ValidationResult> _validate;

    public ValidationRule(Func<Entry, ValidationResult> validate)
    {
        _validate = validate;
    }

    public ValidationResult Validate(Entry entry)
    {
        return _validate(entry);
    }
}
