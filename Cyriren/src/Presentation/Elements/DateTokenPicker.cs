using System;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Выбор даты в селекторе токенов: выбранная дата превращается в токен.
/// </summary>
public class DateTokenPicker : Control
{
	private DateOnly? _value;
	private Func<DateOnly, Token> _buildTokenDelegate;

	/// <summary>
	/// Выбранная дата; cleared again once its token is committed.
	/// </summary>
	public DateOnly? Value
	{
		get => _value;
		set => SetProperty(ref _value, value);
	}

	/// <summary>
	/// Строит токен по выбранной дате. Without it a picked date is ignored.
	/// </summary>
	public Func<DateOnly, Token> BuildTokenDelegate
	{
		get => _buildTokenDelegate;
		set => SetProperty(ref _buildTokenDelegate, value);
	}
}
