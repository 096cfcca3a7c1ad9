/*
 * A read-only view of one binding's view and element.
 */
namespace Cyriren.Presentation.Bindings
{
	internal interface IBinding
	{
		object View
		{
			get;
		}

		object Element
		{
			get;
		}
	}
}
