/*
 * Brackets a batch of entry element updates between BeginUpdate and EndUpdate.
 */
namespace Cyriren.Presentation.Elements.Internal
{
	internal interface IEntryElementInteraction
	{
		void BeginUpdate();

		void EndUpdate();
	}
}
