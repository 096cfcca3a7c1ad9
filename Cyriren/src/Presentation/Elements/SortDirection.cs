/*
 * Sort order; Ascending is zero and so is the unset value.
 */
namespace Cyriren.Presentation.Elements;

public enum SortDirection
{
	Ascending,
	Descending
}
