/*
 * Common item carrying a single text string.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface ITextCommonItem : ICommonItem
{
	string Text { get; }
}
