/*
 * Name constants for experimental feature flags, such as the smart screen splitter.
 */
namespace Cyriren.Presentation
{
	public static class ExperimentalFeaturesFlags
	{
		public const string SmartScreenSplitter = "SmartScreenSplitter";
	}
}
