using System;
using System.Collections.Generic;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Календарь для навигации по датам: выбор даты открывает страницу этой даты.
/// </summary>
public class CalendarNavigator : Control
{
	private DateOnly _fromDate;
	private DateOnly _toDate;
	private DateOnly? _selectedDate;
	private IReadOnlyCollection<DateOnly> _holidays = Array.Empty<DateOnly>();
	private IReadOnlyCollection<DateOnly> _weekends = Array.Empty<DateOnly>();
	private IReadOnlyCollection<DateOnly> _disabledDates = Array.Empty<DateOnly>();
	private Func<DateOnly, Page> _createPageDelegate;

	/// <summary>
	/// Shows the calendar from <paramref name="fromDate"/> to <paramref name="toDate"/>.
	/// </summary>
	public CalendarNavigator(DateOnly fromDate, DateOnly toDate)
	{
		_fromDate = fromDate;
		_toDate = toDate;
	}

	/// <summary>
	/// Первая показываемая дата.
	/// </summary>
	public DateOnly FromDate
	{
		get => _fromDate;
		set => SetProperty(ref _fromDate, value);
	}

	/// <summary>
	/// Последняя показываемая дата.
	/// </summary>
	public DateOnly ToDate
	{
		get => _toDate;
		set => SetProperty(ref _toDate, value);
	}

	/// <summary>
	/// Выбранная дата; null, если ничего не выбрано.
	/// </summary>
	public DateOnly? SelectedDate
	{
		get => _selectedDate;
		set => SetProperty(ref _selectedDate, value);
	}

	/// <summary>
	/// Праздничные дни. Null is stored as an empty collection.
	/// </summary>
	public IReadOnlyCollection<DateOnly> Holidays
	{
		get => _holidays;
		set => SetProperty(ref _holidays, value ?? Array.Empty<DateOnly>());
	}

	/// <summary>
	/// Выходные дни.
	/// </summary>
	public IReadOnlyCollection<DateOnly> Weekends
	{
		get => _weekends;
		set => SetProperty(ref _weekends, value ?? Array.Empty<DateOnly>());
	}

	/// <summary>
	/// Даты, которые нельзя выбрать.
	/// </summary>
	public IReadOnlyCollection<DateOnly> DisabledDates
	{
		get => _disabledDates;
		set => SetProperty(ref _disabledDates, value ?? Array.Empty<DateOnly>());
	}

	/// <summary>
	/// Создаёт страницу для выбранной даты. Without it no date stays selected.
	/// </summary>
	public Func<DateOnly, Page> CreatePageDelegate
	{
		get => _createPageDelegate;
		set => SetProperty(ref _createPageDelegate, value);
	}
}
