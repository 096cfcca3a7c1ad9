/*
 * Holds the display and selection state of one calendar day as change-notifying properties. Each
 * setter returns early on an unchanged value and otherwise stores it and calls
 * FirePropertyChanged, so listeners hear only real changes. Date is fixed at construction, and
 * Today is first set by comparing it with the current date.
 */
using System;
using System.Runtime.CompilerServices;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Serves as the ICalendarDateSettings entry stored per date in the control's Dates collection, so
/// settings written through Dates land on these properties.
/// </summary>
class CalendarDayButton : Interactive, IHint, ICalendarDateSettings
{
	private string _caption;
	private string _hint;
	private bool _today;
	private bool _holiday;
	private bool _weekend;
	private CalendarDateCaptionStyle _captionStyle;
	private bool _disabled;
	private bool _readonly;
	private bool _selected;
	private bool _invalid;
	private string _error;
	private bool _preselected;
	private bool _highlighted;

	public CalendarDayButton(DateTime date)
	{
		Date = date;
		// Today is set here once; CalendarDayButtonTodayController refreshes it afterwards for a
		// calendar of the current year.
		Today = date == DateTime.Now.Date;
	}

	public DateTime Date { get; }

	public string Caption
	{
		get => _caption;
		set
		{
			if (_caption == value)
			{
				return;
			}

			_caption = value;
			FirePropertyChanged();
		}
	}

	public string Hint
	{
		get => _hint;
		set
		{
			if (_hint == value)
			{
				return;
			}

			_hint = value;
			FirePropertyChanged();
		}
	}

	public bool Today
	{
		get => _today;
		set
		{
			if (_today == value)
			{
				return;
			}

			_today = value;
			FirePropertyChanged();
		}
	}

	public bool Holiday
	{
		get => _holiday;
		set
		{
			if (_holiday == value)
			{
				return;
			}

			_holiday = value;
			FirePropertyChanged();
		}
	}

	public bool Weekend
	{
		get => _weekend;
		set
		{
			if (_weekend == value)
			{
				return;
			}

			_weekend = value;
			FirePropertyChanged();
		}
	}

	public CalendarDateCaptionStyle CaptionStyle
	{
		get => _captionStyle;
		set
		{
			if (_captionStyle == value)
			{
				return;
			}

			_captionStyle = value;
			FirePropertyChanged();
		}
	}

	public bool Disabled
	{
		get => _disabled;
		set
		{
			if (_disabled == value)
			{
				return;
			}

			_disabled = value;
			FirePropertyChanged();
		}
	}

	public bool Readonly
	{
		get => _readonly;
		set
		{
			if (_readonly == value)
			{
				return;
			}

			_readonly = value;
			// Raises a change for Readonly, so listeners of Readonly react to it.
			FirePropertyChanged();
		}
	}

	public bool Selected
	{
		get => _selected;
		set
		{
			if (_selected == value)
			{
				return;
			}

			_selected = value;
			FirePropertyChanged();
		}
	}

	public bool Invalid
	{
		get => _invalid;
		set
		{
			if (_invalid == value)
			{
				return;
			}

			_invalid = value;
			FirePropertyChanged();
		}
	}

	public string Error
	{
		get => _error;
		set
		{
			// Blank or whitespace-only messages are stored as null, so setting "  " while the
			// error is null raises no change.
			if (string.IsNullOrWhiteSpace(value))
			{
				value = null;
			}

			if (_error == value)
			{
				return;
			}

			_error = value;
			FirePropertyChanged();
		}
	}

	public bool Preselected
	{
		get => _preselected;
		set
		{
			if (_preselected == value)
			{
				return;
			}

			_preselected = value;
			FirePropertyChanged();
		}
	}

	public bool Highlighted
	{
		get => _highlighted;
		// Only code in this assembly can change Highlighted; CalendarDayButtonController reports
		// each change to the control.
		internal set
		{
			if (_highlighted == value)
			{
				return;
			}

			_highlighted = value;
			FirePropertyChanged();
		}
	}

	public override string ToString()
	{
		// Uses the current culture's short date pattern.
		return Date.ToShortDateString();
	}
}
