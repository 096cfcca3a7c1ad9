using System;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Выбор периода дат в селекторе токенов: выбранный период превращается в токен.
/// </summary>
public class DatePeriodTokenPicker : Control
{
	private DatePeriod? _value;
	private Func<DatePeriod, Token> _buildTokenDelegate;

	/// <summary>
	/// Выбранный период; cleared again once its token is committed.
	/// </summary>
	public DatePeriod? Value
	{
		get => _value;
		set => SetProperty(ref _value, value);
	}

	/// <summary>
	/// Строит токен по выбранному периоду. Without it a picked period is ignored.
	/// </summary>
	public Func<DatePeriod, Token> BuildTokenDelegate
	{
		get => _buildTokenDelegate;
		set => SetProperty(ref _buildTokenDelegate, value);
	}
}
