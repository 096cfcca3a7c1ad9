/*
 * Loads and holds the nodes of a tree over a typed model. A node calls its children delegate with
 * its model, the tree data source's search pattern and a cancellation token. It turns the returned
 * nodes into children one level deeper. Each child inherits the parent's delegate unless it brings
 * its own. A roots loader node sits at level -1 with the default model, so its children are the
 * level 0 roots.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Elements
{
	internal class TreeNode<MODEL> : TreeNode
	{
		Func<TreeViewNodesDataRequest<MODEL>, Task<IEnumerable<Node<MODEL>>>> _loadChildrenDelegate;

		internal TreeNode(MODEL model, int level, TreeView treeView)
				: base(model, level, treeView)
		{
		}

		public new MODEL Model => (MODEL)base.Model;

		public new ReadOnlyCollection<TreeNode<MODEL>> Children
		{
			// Builds a new typed snapshot on every get, so later changes to the base list are not
			// reflected in it.
			get { return new ReadOnlyCollection<TreeNode<MODEL>>(base.Children.Cast<TreeNode<MODEL>>().ToArray()); }
		}

		internal Func<TreeViewNodesDataRequest<MODEL>, Task<IEnumerable<Node<MODEL>>>> LoadChildrenDelegate
		{
			get => _loadChildrenDelegate;
			set {
				if (_loadChildrenDelegate == value) {
					return;
				}
				_loadChildrenDelegate = value;
				FirePropertyChanged(nameof(LoadChildrenDelegate));
			}
		}

		internal override async Task<List<TreeNode>> LoadChildrenCore(CancellationToken cancellation)
		{
			try {
				var nodes = await LoadChildrenDelegate(new TreeViewNodesDataRequest<MODEL>
				{
					Model = Model
					,
					SearchPattern = TreeView.DataSource.SearchPattern
					,
					CancellationToken = cancellation
				});
				var list = new List<TreeNode>();
				foreach (var node in nodes) {
					list.Add(CreateChild(node));
				}
				return list;
			}
			catch (TaskCanceledException) {
				// A cancelled load yields null rather than an exception.
				return null;
			}
			catch (Exception ex) {
				// Outside debug mode, foreign errors are wrapped once in CyrirenException; ones
				// already of that type pass through.
				if (Application.Current.IsDebugMode || ex is CyrirenException) {
					throw;
				}
				throw new CyrirenException(ex);
			}
		}

		TreeNode<MODEL> CreateChild(Node<MODEL> node)
		{
			var childNode = new TreeNode<MODEL>(node.Model, Level + 1, TreeView)
			{
				Parent = this
				,
				HasChildren = node.HasChildren
				,
				LoadChildrenDelegate = node.LoadChildrenDelegate ?? LoadChildrenDelegate
				,
				Icon = node.Icon
			};

			// Nodes that arrive with their children are built recursively and marked loaded.
			// HasChildren then follows the child count.
			if (node.Children != null) {
				childNode.HasChildren = node.Children.Count > 0;
				((TreeNode)childNode).Children = node.Children.Select<Node<MODEL>, TreeNode>(x => childNode.CreateChild(x)).ToList();
				childNode.ChildrenLoaded = true;
			}

			return childNode;
		}
	}

	internal sealed class RootsLoaderTreeNode<MODEL>
			:TreeNode<MODEL>
	{
		public RootsLoaderTreeNode(TreeView treeView)
				: base(default, -1, treeView)
		{
		}

		public override Task LoadChildren(CancellationToken cancellation = default)
		{
			// Reset before each call so the base load sees the roots as not loaded.
			ChildrenLoaded = false;
			return base.LoadChildren(cancellation);
		}
	}
}
