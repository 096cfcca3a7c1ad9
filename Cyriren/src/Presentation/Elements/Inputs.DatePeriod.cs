/*
 * A date-range field holding a nullable DatePeriod, with the same disabled-period list and builder
 * methods as the single-date input. Open-ended periods mark the min and max valid dates, and
 * WithDisabledPeriods merges closed periods in and keeps the list sorted by start. DisabledPeriods
 * exposes the list read-only, with one change notice per batch update. Typed text becomes a value
 * only when it parses into a period with both ends set.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Cyriren.Presentation.Elements;

public class DatePeriodInput : Input<DatePeriod?>
{
    internal BatchObservableCollection<DatePeriod> DisabledRanges { get; } = new();

    public DatePeriodInput(string caption)
        : base(caption, ParsePeriod)
    {
        ValidationRules = new ValidationRulesList<DatePeriodInput>(this);
        DisabledPeriods = new ReadOnlyObservableCollection<DatePeriod>(DisabledRanges);
        DisabledRanges.BatchCollectionChanged += (_, _) => FirePropertyChanged(nameof(DisabledPeriods));
    }
    
    public ReadOnlyObservableCollection<DatePeriod> DisabledPeriods { get; }

    public DatePeriodInput WithMinValidDate(DateOnly? value)
    {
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
        
    public DatePeriodInput WithMaxValidDate(DateOnly? value)
    {
        for (var index = 0; index < DisabledRanges.Count; index++)
        {
            var period = DisabledRanges[index];
            // Periods with no To mark the max valid date. All of them are removed, so only the new
            // one remains, added last.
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
        
    public DatePeriodInput WithDisabledPeriods(params DatePeriod[] disabledPeriods)
    {
        var list = DisabledRanges.ToList();
        for (var i = 0; i < disabledPeriods.Length; i++)
        {
            var rangeToMerge = disabledPeriods[i];
            var merged = false;
            while(!merged)
            {
                merged = true;
                // Each incoming period absorbs every existing entry it can merge with, rescanning
                // after each merge, and the result is added once.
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
            
        list.Sort((x,y)=> (x.From??DateOnly.MinValue).CompareTo(y.From??DateOnly.MinValue));
        DisabledRanges.ReplaceItems(list);
        return this;
    }
    
    public ValidationRulesList<DatePeriodInput> ValidationRules { get; }
    internal override ValidationRulesList GetValidationRules()
    {
        return ValidationRules;
    }
    
    private static DatePeriod? ParsePeriod(string? text)
    {
        // Only null is short-cut here; empty text still goes to DatePeriod.Parse.
        if (text is null)
        {
            return null;
        }
        var period = DatePeriod.Parse(text);
        // Periods open at either end are refused, so typed input never yields an open-ended range.
        if (period is null || (period.Value.From is null || period.Value.To is null))
        {
            return null;
        }
        return period;
    }
}
