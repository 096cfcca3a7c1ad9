/*
 * Lets a collection raise one event carrying a whole batch of changes.
 */
namespace Cyriren.Presentation.Elements;

interface IBatchNotifyCollectionChanged
{
	event BatchChangesEventHandler BatchCollectionChanged;
}
