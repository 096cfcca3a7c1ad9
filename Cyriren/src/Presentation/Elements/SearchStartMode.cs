/*
 * Search starts after a delay or when the user starts it.
 */
namespace Cyriren.Presentation.Elements;

public enum SearchStartMode
{
	AutoBasedOnDelay,
	ControlledByUser
}
