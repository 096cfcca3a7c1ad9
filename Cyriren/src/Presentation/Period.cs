/*
 * Represents a date range whose start and end may each be missing. It supports parsing from text,
 * inclusive containment tests, equality on both bounds and ordering by start only. Text containing
 * any letter goes to the word parser; any other text goes to the digits-only parser.
 */
using System;
using Cyriren.Presentation.Parsers.PeriodParserImpl;

namespace Cyriren.Presentation;

public class Period : IEquatable<Period?>, IComparable<Period?>, IComparable
{
	public static Period? Parse(string pattern)
	{
		foreach (var symbol in pattern)
		{
			if (char.IsLetter(symbol))
			{
				return WithLettersParser.ParseDatePeriod(pattern);
			}
		}

		return OnlyDigitsParser.ParseDatePeriod(pattern);
	}

	public Period(DateTime? from, DateTime? to)
	{
		// An end earlier than the start is dropped, so Period(10 March, 1 March) becomes
		// open-ended from 10 March.
		if (from.HasValue && to.HasValue && (to < from))
		{
			to = null;
		}

		this.From = from;
		this.To = to;
	}

	public DateTime? From { get; }

	public DateTime? To { get; }

	public bool IsNotDefined => !this.From.HasValue && !this.To.HasValue;

	public bool Equals(Period? other)
	{
		if (other == null)
		{
			return false;
		}

		if (other.From != this.From)
		{
			return false;
		}

		if (other.To != this.To)
		{
			return false;
		}

		return true;
	}

	public override bool Equals(object? obj) => this.Equals(obj as Period);

	public override int GetHashCode()
	{
		var fromHashCode = 238423;
		var toHashCode = 809345;
		// A missing bound contributes a fixed constant, so periods with missing bounds still hash
		// consistently with Equals.
		return (this.From == null ? fromHashCode : this.From.Value.GetHashCode()) ^ (this.To == null ? toHashCode : this.To.Value.GetHashCode());
	}

	public override string ToString()
	{
		if (!this.From.HasValue && !this.To.HasValue)
		{
			return "Не задан";
		}
		
		if (this.From.HasValue && !this.To.HasValue)
		{
			return "с {0}".FormatWith(this.From.Value.ToString("dd MMMM yyyy"));
		}

		if (!this.From.HasValue && this.To.HasValue)
		{
			return "по {0}".FormatWith(this.To.Value.ToString("dd MMMM yyyy"));
		}

		return "с {0} по {1}".FormatWith(this.From.Value.ToString("dd MMMM yyyy"), this.To.Value.ToString("dd MMMM yyyy"));
	}
	
	public bool Contains(DateTime date)
	{
		if (!this.From.HasValue && !this.To.HasValue)
		{
			return false;
		}

		// Bounds are inclusive, and a missing bound leaves that side unlimited; a period with
		// neither bound contains no date.
		if (!this.From.HasValue && this.To.HasValue)
		{
			return date <= this.To.Value;
		}

		if (this.To == null && this.From.HasValue)
		{
			return date >= this.From.Value;
		}

		if (date >= this.From.Value)
		{
			return date <= this.To.Value;
		}

		return false;
	}

	public bool Contains(Period period)
	{
		if (!period.From.HasValue && !period.To.HasValue)
		{
			return false;
		}

		// Only the bounds the inner period has are tested, so a one-sided period counts as
		// contained when its single date is.
		if (!period.From.HasValue)
		{
			return this.Contains(period.To.Value);
		}

		if (!period.To.HasValue)
		{
			return this.Contains(period.From.Value);
		}

		if (this.Contains(period.From.Value))
		{
			return this.Contains(period.To.Value);
		}

		return false;
	}

	public virtual int CompareTo(Period? other)
	{
		// A null other is treated like a period without a start, and periods without a start sort
		// before all others.
		var otherFrom = other?.From;

		if (otherFrom == null && this.From == null)
		{
			return 0;
		}

		if (this.From == null)
		{
			return -1;
		}

		if (otherFrom == null)
		{
			return 1;
		}

		return this.From.Value.CompareTo(otherFrom.Value);
	}

	int IComparable.CompareTo(object? obj) => this.CompareTo(obj as Period);
}
