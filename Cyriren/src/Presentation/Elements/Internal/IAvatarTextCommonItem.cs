/*
 * Common item showing an avatar together with a text and a description.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface IAvatarTextCommonItem : ICommonItem
{
	Avatar Avatar { get; }
	string Text { get; }
	string Description { get; }
}
