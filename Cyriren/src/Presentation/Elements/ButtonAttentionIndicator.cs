/*
 * Three button attention indicator states; None is the zero default.
 */
namespace Cyriren.Presentation.Elements;

public enum ButtonAttentionIndicator
{
	None,
	Neutral,
	Attention
}
