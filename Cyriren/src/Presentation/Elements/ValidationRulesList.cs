using System.Collections.ObjectModel;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Ordered rules of an entry; Entry.Validate runs them in this order.
/// </summary>
public class ValidationRulesList : Collection<ValidationRule>
{
    internal ValidationRulesList()
    {
    }
}

/// <summary>
/// Rules of an entry of type T; a rule can be added as a function of the typed entry.
/// </summary>
public sealed class ValidationRulesList<T> : ValidationRulesList
{
    private readonly T _entry;

    public ValidationRulesList(T entry)
    {
        _entry = entry;
    }

    public void Add(Func<T, ValidationResult> validate)
    {
        Add(new ValidationRule(_ => validate(_entry)));
    }
}
