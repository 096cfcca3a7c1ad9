/*
 * A time-of-day field holding a nullable TimeSpan, shown and parsed as two-digit hours and
 * minutes, which is why input is capped at five characters.
 */
namespace Cyriren.Presentation.Elements;

using System;

public class TimeInput : Input<TimeSpan?>
{
    private const string TimeFormat = "hh\\:mm";
    public TimeInput(string? caption = null)
        : base(caption, ParseTime)
    {
        MaxLength = 5;
        MaxDisplayLength = 5;
        ValueFormatter = TimeFormatter;
        // Today's date has a zero TimeOfDay, so the placeholder is always 00:00.
        Placeholder = System.DateTime.Now.Date.TimeOfDay.ToString(TimeFormat);
        ValidationRules = new ValidationRulesList<TimeInput>(this);
    }
    
    public ValidationRulesList<TimeInput> ValidationRules { get; }
    internal override ValidationRulesList GetValidationRules()
    {
        return ValidationRules;
    }
    private static string? TimeFormatter(TimeSpan? time)
    {
        if (time is null)
        {
            return null;
        }
        // Only the hours component is shown, so a span of 25 hours displays as 01:00.
        return time.Value.ToString(TimeFormat);
    }
        
    private static TimeSpan? ParseTime(string? text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return null;
        }
        if (TimeSpan.TryParseExact(text, TimeFormat, null, out var value))
        {
            return value;
        }
        return null;
    }

    internal override object? GetValue()
    {
        return Value;
    }

    internal override void SetValue(object? value)
    {
        // Any value that is not a TimeSpan becomes null.
        Value = value as TimeSpan?;
    }

    public override string ToString() => $"TimeInput: Value={Value}";
}
