/*
 * Common item with a text and a description.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface ITextDescriptionCommonItem : ICommonItem
{
	string Text { get; }
	string Description { get; }
}
