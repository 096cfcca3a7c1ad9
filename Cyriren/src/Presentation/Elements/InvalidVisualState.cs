/*
 * Two ways to show invalid input; Attention is zero and the default.
 */
namespace Cyriren.Presentation.Elements;

public enum InvalidVisualState
{
	Attention,
	Instruction
}
