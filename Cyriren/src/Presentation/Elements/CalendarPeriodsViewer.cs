using Cyriren.Presentation.Elements.Internal;
using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// <see cref="Entry"/> element of <see cref="ItemKind.CalendarPeriodsViewer"/> kind.
/// Contains collection of <see cref="CalendarMonthItem"/> element of <see cref="ItemKind.CalendarMonth"/> kind.
/// </summary>
public class CalendarPeriodsViewer : CalendarPeriodsControl
{
	/// <summary>
	/// Initializes a new instance of <see cref="CalendarPeriodsViewer"/> with default settings:
	/// read-only calendar control with <see cref="Entry.Caption"/> setted as "{<paramref name="year"/>}" + " год".
	/// </summary>
	/// <param name="year">The year.</param>
	public CalendarPeriodsViewer(int year)
		: this($"{year} год", year)
	{
	}

	/// <summary>
	/// Initializes a new instance of <see cref="CalendarPeriodsViewer"/>:
	/// read-only calendar control with <see cref="Entry.Caption"/> setted as <paramref name="caption"/>.
	/// </summary>
	/// <param name="caption">The caption.</param>
	/// <param name="year">The year.</param>
	public CalendarPeriodsViewer(string caption, int year)
		: base(caption, year)
	{
		Readonly = true;
		// Forwards Value changes so bindings to SelectedPeriods update.
		PropertyChanged += OnValueChanged;
	}

	internal override ValidationRulesList GetValidationRules()
	{
		return null;
	}

	/// <summary>
	/// Gets/sets selected periods at this calendar control.
	/// </summary>
	public Period[] SelectedPeriods
	{
		get => Value;
		set => Value = value;
	}

	private void OnValueChanged(object sender, PropertyChangedEventArgs e)
	{
		if (e.PropertyName == nameof(Value))
		{
			FirePropertyChanged(nameof(SelectedPeriods));
		}
	}

	internal override CalendarControlSelectionMode SelectionMode => CalendarControlSelectionMode.MultiplePeriods;
}
