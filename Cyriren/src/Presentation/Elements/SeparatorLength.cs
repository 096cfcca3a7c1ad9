/*
 * Separator length choices: long or short.
 */
namespace Cyriren.Presentation.Elements
{
	public enum SeparatorLength
	{
		Long,
		Short
	}
}
