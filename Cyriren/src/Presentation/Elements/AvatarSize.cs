namespace Cyriren.Presentation.Elements;

/// <summary>
/// Возможные размеры аватара
/// </summary>
public enum AvatarSize
{
	/// <summary>
	/// Маленький
	/// </summary>
	Small,

	/// <summary>
	/// Средний
	/// </summary>
	Medium,

	/// <summary>
	/// Большой
	/// </summary>
	Large,
}
