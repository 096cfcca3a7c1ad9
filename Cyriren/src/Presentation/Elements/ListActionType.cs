/*
 * Kinds of list action, such as search, sort, group, filter or closing the panel.
 */
namespace Cyriren.Presentation.Elements
{
	internal enum ListActionType
	{
		Custom,
		Search,
		Sort,
		Group,
		Ascending,
		Descending,
		Filter,
		ClosePanel
	}
}
