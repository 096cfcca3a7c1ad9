/*
 * How an edit form ended; Unspecified is zero, so an unset state reads as unspecified.
 */
namespace Cyriren.Presentation.Elements;

public enum EditFormCompletionState
{
	Unspecified,
	Commited,
	Deleted,
	Cancelled
}
