/*
 * Element visibility: visible and enabled, visible but disabled, or hidden.
 */
namespace Cyriren.Presentation.Elements
{
	public enum VisibilityState
	{
		VisibleEnabled,
		VisibleDisabled,
		Hidden
	}
}
