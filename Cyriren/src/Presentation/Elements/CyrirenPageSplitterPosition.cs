/*
 * Page splitter states: wide left, wide right, collapsed or hidden.
 */
namespace Cyriren.Presentation.Elements
{
	internal enum CyrirenPageSplitterPosition
	{
		WideLeft,
		WideRight,
		Collapsed,
		Hidden
	}
}
