/*
 * Receives page notifications for splitter button presses and for size changes in dips.
 */
namespace Cyriren.Presentation.Elements.Internal
{
	internal interface ICyrirenPageMediator
	{
		void NotifySplitterButtonPressed();

		void NotifySizeChanged(Dip width, Dip height);
	}
}
