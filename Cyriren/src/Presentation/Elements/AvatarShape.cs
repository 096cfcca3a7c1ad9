namespace Cyriren.Presentation.Elements;

/// <summary>
/// Values are positional: RoundedCorners is 0 and Circle is 1.
/// </summary>
public enum AvatarShape
{
	/// <summary>
	/// Закругленные края
	/// </summary>
	RoundedCorners,

	/// <summary>
	/// Круг
	/// </summary>
	Circle
}
