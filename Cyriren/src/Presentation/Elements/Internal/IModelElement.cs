/*
 * An element backed by a ModelElement, with initialize, setup and deleted-notification steps.
 */
namespace Cyriren.Presentation.Elements.Internal
{
	internal interface IModelElement : IElement
	{
		ModelElement ModelElement
		{
			get;
		}

		void Initialize();

		void Setup();

		void FireDeleted();
	}
}
