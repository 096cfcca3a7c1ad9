/*
 * A date field holding a nullable DateOnly, parsed from text by ParseDate and also exposed as Date
 * and as a local-midnight DateTime. A change to Value also raises change notices for both. It
 * keeps a list of disabled DatePeriods that the builder methods edit: open-ended periods mark the
 * min and max valid dates, and WithDisabledPeriods merges closed ones in. Views see that list only
 * through the read-only DisabledPeriods, which reports one property change per batch update.
 */
namespace Cyriren.Presentation.Elements;

using System;
using System.Linq;
using System.Collections.ObjectModel;


public class DateInput : Input<DateOnly?>
{
    internal sealed override bool IsContainer => true;
    internal BatchObservableCollection<DatePeriod> DisabledRanges { get; } = new();

    public DateInput(string? caption = null)
        : base(caption, ParseDate)
    {
        ValidationRules = new ValidationRulesList<DateInput>(this);
        PropertyChanged += (_, args) =>
        {
            // Date and DateTime have no storage of their own, so a Value change must be announced
            // under their names too, or bound views keep stale values.
            if (args.PropertyName == nameof(Value))
            {
                FirePropertyChanged(nameof(Date));
                FirePropertyChanged(nameof(DateTime));
            }
        };
        DisabledPeriods = new ReadOnlyObservableCollection<DatePeriod>(DisabledRanges);
        DisabledRanges.BatchCollectionChanged += (_, _) => FirePropertyChanged(nameof(DisabledPeriods));
    }

    public DateOnly? Date
    {
        get => Value;
        set => Value = value;
    }

    public DateTime? DateTime
    {
        // A stored day reads back as midnight at the start of that day, marked Local.
        get => Value?.ToDateTime(TimeOnly.MinValue, DateTimeKind.Local);
        set => Value = value.ToDateOnly();
    }

    public ReadOnlyObservableCollection<DatePeriod> DisabledPeriods { get; }

    public DateInput WithMinValidDate(DateOnly? value)
    {
        // A period with no From is the open-start range marking the min valid date. All such
        // periods are removed before the new one is put first. Index steps back after each removal
        // so the next item is not skipped.
        for (var index = 0; index < DisabledRanges.Count; index++)
        {
            var period = DisabledRanges[index];
            if (period.From is null)
            {
                DisabledRanges.RemoveAt(index);
                index--;
            }
        }
        if (value is not null)
        {
            DisabledRanges.Insert(0, new DatePeriod(null, value));
        }
        return this;
    }
        
    public DateInput WithMaxValidDate(DateOnly? value)
    {
        for (var index = 0; index < DisabledRanges.Count; index++)
        {
            var period = DisabledRanges[index];
            if (period.To is null)
            {
                DisabledRanges.RemoveAt(index);
                index--;
            }
        }
        if (value is not null)
        {
            DisabledRanges.Add(new DatePeriod(value, null));
        }
        return this;
    }
        
    public DateInput WithDisabledPeriods(params DatePeriod[] disabledPeriods)
    {
        var list = DisabledRanges.ToList();
        for (var i = 0; i < disabledPeriods.Length; i++)
        {
            var rangeToMerge = disabledPeriods[i];
            var merged = false;
            while(!merged)
            {
                merged = true;
                // After each merge the scan restarts, because the widened period may now merge
                // with entries it missed before. The loop ends only when a full pass merges
                // nothing.
                for (var j = 0; j < list.Count; j++)
                {
                    if (list[j].TryMerge(rangeToMerge, out var result))
                    {
                        list.RemoveAt(j);
                        rangeToMerge = result;
                        merged = false;
                        break;
                    }
                }
            }
            list.Add(rangeToMerge);    
            
        }
            
        // Open-start periods sort first because a null From counts as DateOnly.MinValue.
        list.Sort((x,y)=> (x.From??DateOnly.MinValue).CompareTo(y.From??DateOnly.MinValue));
        DisabledRanges.ReplaceItems(list);
        return this;
    }
        
    public ValidationRulesList<DateInput> ValidationRules { get; }
    internal override ValidationRulesList GetValidationRules()
    {
        return ValidationRules;
    }

    private static DateOnly? ParseDate(string? text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return null;
        }
        // DateTime.TryParse reads the text under the current culture, and any time part is
        // dropped. Unparsable text gives null rather than an exception.
        if (System.DateTime.TryParse(text, out var value))
        {
            return value.ToDateOnly();
        }
        return null;
    }

    internal override object? GetValue()
    {
        return Value;
    }

    internal override void SetValue(object? value)
    {
        // Anything that is not a DateOnly, and the default DateOnly of 0001-01-01, clears the
        // field.
        if (value is not DateOnly v || v == default(DateOnly))
        {
            Value = null;
            return;
        }
        Value = v;
    }

    public override string ToString() => $"DateInput: Value={Value}";
}
