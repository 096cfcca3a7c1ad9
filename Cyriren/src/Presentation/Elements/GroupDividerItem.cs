namespace Cyriren.Presentation.Elements
{
	/// <summary>
	/// Разделитель в конце группы списка.
	/// </summary>
	internal class GroupDividerItem : Item<Section.SectionFooterModel>
	{
		public GroupDividerItem(Section.SectionFooterModel model) : base(model)
		{
			Layout = new Separator();
		}

		internal override bool Hittable => false;

		internal override bool Selectable => false;
	}
}
