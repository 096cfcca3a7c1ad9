/*
 * Common item with a status icon, a text and a description.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface IIconTextCommonItem : ICommonItem
{
	StatusIcon StatusIcon { get; }
	string Text { get; }
    string Description { get; }
}
