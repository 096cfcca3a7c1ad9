using System;
using System.ComponentModel;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// <see cref="Entry"/> element of <see cref="ItemKind.CalendarNavigation"/> kind.
/// Contains collection of <see cref="CalendarMonthItem"/> element of <see cref="ItemKind.CalendarMonth"/> kind.
/// </summary>
public class CalendarNavigationControl : CalendarPeriodsControl
{
	/// <summary>
	/// Initializes a new instance of <see cref="CalendarNavigationControl"/> with default settings:
	/// calendar control with <see cref="Entry.Caption"/> setted as "{<paramref name="year"/>}" + " год".
	/// </summary>
	/// <param name="year">The year.</param>
	public CalendarNavigationControl(int year)
		: this($"{year} год", year)
	{
	}

	private void OnValueChanged(object sender, PropertyChangedEventArgs e)
	{
		if (e.PropertyName == nameof(Value))
		{
			FirePropertyChanged(nameof(SelectedDate));
		}
	}

	/// <summary>
	/// Initializes a new instance of <see cref="CalendarNavigationControl"/> with the given caption.
	/// </summary>
	/// <param name="caption">The caption.</param>
	/// <param name="year">The year.</param>
	public CalendarNavigationControl(string caption, int year)
		: base(caption, year)
	{
		// Editable; SelectionMode makes every hit replace the value with a single date.
		Readonly = false;
		PropertyChanged += OnValueChanged;
	}

	internal override ValidationRulesList GetValidationRules()
	{
		return null;
	}

	/// <summary>
	/// Gets/sets selected <see cref="CalendarDayButton"/> element at this calendar control.
	/// </summary>
	public DateTime? SelectedDate
	{
		// The first period's start, or null when nothing is selected.
		get => ExtractDate(Value);
		set
		{
			if (value.HasValue == false)
			{
				Value = null;
				return;
			}

			// A single-day period; normalization drops dates outside Year, leaving no selection.
			Value = new[] { new Period(value, value) };
		}
	}

	/// <summary>
	/// Gets/sets a reference to the function that creates <see cref="ContentPage"/> element.
	/// </summary>
	public Func<DateTime, ContentPage> CreateContententPageDelegate
	{
		get => _createContententPageDelegate;
		set
		{
			if (_createContententPageDelegate == value)
			{
				return;
			}

			_createContententPageDelegate = value;
			FirePropertyChanged(nameof(CreateContententPageDelegate));
		}
	}

	private Func<DateTime, ContentPage> _createContententPageDelegate;

	private DateTime? ExtractDate(Period[] periods)
	{
		if (periods == null || periods.Length == 0)
		{
			return null;
		}

		return periods[0].From;
	}

	internal override CalendarControlSelectionMode SelectionMode => CalendarControlSelectionMode.SingleDate;
}
