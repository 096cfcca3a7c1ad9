/*
 * Three kinds of collection change: insert, remove and clear.
 */
namespace Cyriren.Presentation.Elements;

public enum CollectionChangeType
{
	Insert,
	Remove,
	Clear
}
