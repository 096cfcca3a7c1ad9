namespace Cyriren.Presentation.Elements
{
	/// <summary>
	/// Заголовок группы в списке: элемент заголовка внутри раскрывателя группы.
	/// </summary>
	internal class GroupItem : Item<Group>
	{
		public GroupItem(Group group, Item header) : base(group)
		{
			Header = header;
			Layout = header;
			Expander = new Expander();
		}

		public Item Header { get; }

		internal override bool Selectable => false;
	}
}
