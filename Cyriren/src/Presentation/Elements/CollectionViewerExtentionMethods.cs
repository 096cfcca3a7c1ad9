/*
 * Adds a chainable helper that gives a collection viewer a new Expander.
 */
namespace Cyriren.Presentation.Elements;


public static class CollectionViewerExtentionMethods {
	public static T UseExpander<T>(this T self) where T : CollectionViewer {
		self.Expander = new Expander();
		return self;
	}
}
