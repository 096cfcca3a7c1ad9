/*
 * Fluent setter that assigns HorizontalAlignment and returns the same layout typed as T, so calls
 * can be chained. The class is hidden from editor completion.
 */
using System.ComponentModel;

using Cyriren.Presentation.Elements;

namespace System
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static class LayoutExtentionMethods
	{
		public static T WithHorizontalAlignment<T>(this T self, HorizontalAlignment alignment)
			where T : Layout
		{
			self.HorizontalAlignment = alignment;
			return self;
		}
	}
}
