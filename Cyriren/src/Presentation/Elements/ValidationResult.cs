namespace Cyriren.Presentation.Elements;

/// <summary>
/// Result of one validation rule. A warning and a prompting are valid results that carry a
/// message; an error is invalid and may name the indexes of the invalid items.
/// </summary>
public sealed class ValidationResult
{
    private ValidationResult(bool isValid, bool isWarning, bool isPrompting, string message, int[] invalidItemsIndexes)
    {
        IsValid = isValid;
        IsWarning = isWarning;
        IsPrompting = isPrompting;
        Message = message;
        InvalidItemsIndexes = invalidItemsIndexes;
    }

    public bool IsValid { get; }

    public bool IsInvalid => !IsValid;

    public bool IsWarning { get; }

    public bool IsPrompting { get; }

    public string Message { get; }

    public int[] InvalidItemsIndexes { get; }

    public static ValidationResult Valid { get; } = new(true, false, false, null, null);

    /// <summary>
    /// Правило не применимо: null, который Entry.Validate пропускает.
    /// </summary>
    public static ValidationResult Skip => null;

    public static ValidationResult Error(string message)
    {
        return new ValidationResult(false, false, false, message, null);
    }

    public static ValidationResult Error(int[] invalidItemsIndexes, string message)
    {
        return new ValidationResult(false, false, false, message, invalidItemsIndexes);
    }

    public static ValidationResult Warning(string message)
    {
        return new ValidationResult(true, true, false, message, null);
    }

    public static ValidationResult Prompting(string message)
    {
        return new ValidationResult(true, false, true, message, null);
    }
}
