/*
 * Shows a tree as a flat list. An inner items view has a non-paged data source whose data wraps
 * the Nodes collection. Each node is built into a TreeNodeItem around the item the items view
 * builds for the node's model. Selection is stored as a node in the items view but exposed here as
 * a model. The items view's selection changes are raised again as this view's SelectedItem change.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements
{
	internal abstract class TreeView : Control, IItemsView
	{
		int _maxVisibleLevels;
		string _noItemsText;
		Func<object, ContentPage> _createItemPageDelegate;

		public ObservableCollection<TreeNode> Nodes { get; }

		internal ItemsView ItemsView { get; } = new ItemsView();

		internal TreeView()
		{
			MaxVisibleLevels = 2;

			ItemsView.DataSource = new DataSource<TreeNode>();
			ItemsView.DataSource.Data.DisablePaging();
			Nodes = new ObservableCollection<TreeNode>();
			(ItemsView.DataSource.Data as DataSourceSettings<TreeNode>).Wrap(Nodes);

			ItemsView.PropertyChanged += OnItemsViewPropertyChanged;
			ItemsView.Parent = this;

			ItemsView.RegisterItemBuilder<TreeNode>(BuildItem);
		}

		internal sealed override bool IsContainer => true;

		internal TreeViewDataSource DataSource { get; set; }

		/// <summary>
		/// Clamped to 1 through 4 before the equality check, so 0 becomes 1 and 7 becomes 4; the
		/// constructor sets 2.
		/// </summary>
		public int MaxVisibleLevels
		{
			get { return _maxVisibleLevels; }
			set {
				if (value < 1) {
					value = 1;
				}
				if (value > 4) {
					value = 4;
				}
				if (_maxVisibleLevels == value) {
					return;
				}
				_maxVisibleLevels = value;
				FirePropertyChanged(nameof(MaxVisibleLevels));
			}
		}

		public string NoItemsText
		{
			get { return _noItemsText; }
			set {
				if (_noItemsText == value) {
					return;
				}
				_noItemsText = value;
				FirePropertyChanged(nameof(NoItemsText));
			}
		}

		void OnItemsViewPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(SelectedItem)) {
				FirePropertyChanged(nameof(SelectedItem));
			}
		}

		ItemsView IItemsView.ItemsView => ItemsView;

		Item<TreeNode> BuildItem(TreeNode node)
		{
			var modelItem = ItemsView.BuildItem(node.Model);

			return new TreeNodeItem(node, modelItem);
		}

		internal new object SelectedItem
		{
			// The items view holds the nodes; the selected item is the model of the selected node.
			get { return (ItemsView.SelectedItemModel as TreeNode)?.Model; }
			// Matches only nodes currently in Nodes, comparing models with Equals; with no match,
			// null is assigned.
			set { ItemsView.SelectedItemModel = Nodes.FirstOrDefault(x => Equals(x.Model, value)); }
		}

		internal Func<object, ContentPage> CreateItemPageDelegate
		{
			get => _createItemPageDelegate;
			set {
				if (_createItemPageDelegate == value) {
					return;
				}
				_createItemPageDelegate = value;
				FirePropertyChanged(nameof(CreateItemPageDelegate));
			}
		}
	}
}
