/*
 * Lays out one tree row as an indent, an indicator and the model's own item. The row takes hit
 * testing and selectability from that model item.
 */
namespace Cyriren.Presentation.Elements
{
	class TreeNodeItem : Item<TreeNode>
	{
		public Indent Indent { get; }

		public TreeNodeIndicator Indicator { get; }

		public Item ModelItem { get; }

		public TreeNodeItem(TreeNode node, Item modelItem)
				: base(node)
		{
			ModelItem = modelItem;
			Indent = new Indent();
			Indicator = new TreeNodeIndicator();
			Layout = new HorizontalStack(Indent, Indicator, modelItem);
		}

		internal override bool TransparentForChildItem => true;

		internal override bool Hittable => ModelItem.Hittable;

		internal override bool Selectable => ModelItem.Selectable;
	}
}
