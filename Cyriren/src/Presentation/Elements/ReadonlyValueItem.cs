/*
 * Wraps an item as a non-hittable item sharing its model, stacking the original above a warning
 * label that shows the message.
 */
namespace Cyriren.Presentation.Elements;

internal class ReadonlyValueItem<T> : Item<T>
{
	public ReadonlyValueItem(Item<T> item, string message)
		: base(item.Model)
	{
		Label label = new Label()
		{
			Style = TextStyle.WarningDescription,
			Text = message,
			HiddenIfEmpty = true
		};
		this.Layout = new VerticalStack(item, label);
	}

	internal override bool Hittable => false;
}
