/*
 * An element with a settable ComplexElement parent.
 */
namespace Cyriren.Presentation.Elements
{
	internal interface IElement
	{
		ComplexElement Parent
		{
			get;
			set;
		}
	}
}
