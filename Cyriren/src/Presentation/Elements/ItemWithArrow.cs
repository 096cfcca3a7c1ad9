namespace Cyriren.Presentation.Elements;

/// <summary>
/// Обёртка элемента со стрелкой перехода; нажатие стрелки равно нажатию элемента.
/// </summary>
internal class ItemWithArrow : Item
{
	public ItemWithArrow(Item item) : base(item.Model)
	{
		Content = item;
		Layout = item;
		SystemButtons.Add(new HoverButton { Internal = true, Icon = IconType.ChevronRight, ActionDelegate = EmulateHit });
	}

	public Item Content { get; }

	internal override bool Hittable => Content.Hittable;

	internal override bool Selectable => Content.Selectable;
}
