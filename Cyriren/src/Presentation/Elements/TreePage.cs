/*
 * Base for pages that show a tree. The tree view becomes a child of the page and serves as its
 * items container. AutoSelectFirstItem starts true and raises a change only when its value
 * changes.
 */
namespace Cyriren.Presentation.Elements
{
	public abstract class TreePage
			:ItemsPage
	{
		bool _autoSelectFirstItem;

		internal TreePage(TreeView treeView)
		{
			AutoSelectFirstItem = true;
			TreeView = treeView;
			TreeView.Parent = this;
		}

		internal TreeView TreeView { get; }

		internal override Element ItemsContainer => TreeView;

		public bool AutoSelectFirstItem
		{
			get => _autoSelectFirstItem;
			set {
				if (_autoSelectFirstItem == value) {
					return;
				}
				_autoSelectFirstItem = value;
				FirePropertyChanged(nameof(AutoSelectFirstItem));
			}
		}
	}
}
