/*
 * Options for root element builders: a layout flag and an optional viewport width.
 */
namespace Cyriren.Platform
{
	public class RootContext
	{
		public bool ExperimentalDetailsLayout { get; set; }
		public int? ViewportWidth { get; set; }
	}
}
