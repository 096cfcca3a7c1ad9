/*
 * Renders an Element into an object and names the element type it handles.
 */
using System;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Rendering
{
	internal interface IRenderer
	{
		Type ElementType
		{
			get;
		}

		object Render(Element element);
	}
}
