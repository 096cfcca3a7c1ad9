/*
 * Lays out one month as a 6×7 grid of day buttons with Monday first, leaving cells outside the
 * month null.
 */
using System;
using System.Runtime.CompilerServices;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

class CalendarMonthItem : Container
{
	public string Month { get; }

	public string[] DaysOfWeek { get; }

	public CalendarDayButton[,] Days { get; }

	public CalendarMonthItem(int year, int month)
	{
		var current = new DateTime(year, month, 1);
		Month = current.ToString("MMMM");
		DaysOfWeek = new string[] { "пн", "вт", "ср", "чт", "пт", "сб", "вс" };
		Days = new CalendarDayButton[6, 7];
		// Monday-based weekday index, with Sunday mapped to 6. Example: a month starting on
		// Wednesday gets offset 2, so the 1st sits at row 0, column 2 and the 8th at row 1, column
		// 2.
		int firstWeekDayOffset = current.DayOfWeek == DayOfWeek.Sunday ? 6 : (int)current.DayOfWeek - 1;
		var monday = current.AddDays(-firstWeekDayOffset);
		while (current.Month == month)
		{

			int weekIndex = (int)((current - monday).TotalDays / 7);
			int dayOfWeekIndex = current.DayOfWeek == DayOfWeek.Sunday ? 6 : (int)current.DayOfWeek - 1;
			Days[weekIndex, dayOfWeekIndex] = new(current) { Parent = this };
			current = current.AddDays(1);
		}
	}
}
