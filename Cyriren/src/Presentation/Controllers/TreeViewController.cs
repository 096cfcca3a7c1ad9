/*
 * Drives a tree view whose visible rows form a flat list, Element.Nodes, where each node's
 * children follow it at a greater Level. Roots come from the data source's loader, rerun when the
 * loader or search pattern changes. Each listed node gets a delegate that makes its expand button
 * call TrySwitchNodeExpandedState, and loses it on leaving the list. When a branch grows deeper
 * than MaxVisibleLevels, upper ancestors are marked Folded and kept as a chain at the top.
 * Indicator styles and indents are recomputed after every switch.
 */
using System.Threading.Tasks;
namespace Cyriren.Presentation.Controllers;
class TreeViewController : Controller<TreeView>
{
	List<TreeNode> _oldNodes = new List<TreeNode>();
	List<TreeNode> _roots = new List<TreeNode>();
	bool _scheduled;
	/// <summary>
	/// Bumped by every reload; a load whose captured value no longer matches it is stale.
	/// </summary>
	int _loadIndex;

	protected override void Start()
	{
		Track(Element.Nodes, ScheduleOnNodesChanged);
		UpdateNodesSubscribtions();
		InvokeAndTrack(() => Element.DataSource.LoadRootsAsyncDelegate, ReloadItems);
		Track(() => Element.DataSource.SearchPattern, ReloadItems);
	}

	protected override void Finish()
	{
		foreach (var node in _oldNodes)
		{
			UnsubscribeFromNode(node);
		}

		base.Finish();
	}

	/// <summary>
	/// Reloading replaces the whole visible list; a null loader just empties it. IsLoading is reset
	/// in finally so a failed load does not leave the view stuck loading. Only the newest load
	/// fills the list and ends the loading; an older one that finishes later is dropped.
	/// </summary>
	async void ReloadItems()
	{
		if (Element.DataSource.LoadRootsAsyncDelegate == null)
		{
			Element.Nodes.Clear();
			return;
		}

		var loadIndex = ++_loadIndex;
		Element.DataSource.IsLoading = true;

		try
		{
			var records = await Element.DataSource.LoadRootsAsyncDelegate(new TreeViewNodesDataRequest() { SearchPattern = Element.DataSource.SearchPattern });
			if (loadIndex != _loadIndex)
			{
				return;
			}

			_roots.Clear();
			_roots.AddRange(records);

			Element.Nodes.Clear();

			foreach (var record in records)
			{
				record.IndicatorStyle = GetNodeIndicatorStyle(record);
				Element.Nodes.Add(record);
			}

			//автоматически разворачиваем корень
			if (_roots.Count == 1 && _roots[0].HasChildren != false)
			{
				await TrySwitchNodeExpandedState(_roots[0]);
			}
		}
		finally
		{
			if (loadIndex == _loadIndex)
			{
				Element.DataSource.IsLoading = false;
			}
		}
	}

	/// <summary>
	/// Folded rows are styled by position: at index 0, FoldedTop or FoldedSingle depending on
	/// whether the next row is folded; elsewhere FoldedMiddle if the next row is folded, else
	/// FoldedBottom. Unknown HasChildren shows Collapsed, false shows Leaf.
	/// </summary>
	TreeNodeIndicatorStyle GetNodeIndicatorStyle(TreeNode node)
	{
		if (node.Folded)
		{
			var index = Element.Nodes.IndexOf(node);

			if (index == 0 && Element.Nodes[1].Folded)
			{
				return TreeNodeIndicatorStyle.FoldedTop;
			}

			if (index == 0 && !Element.Nodes[1].Folded)
			{
				return TreeNodeIndicatorStyle.FoldedSingle;
			}

			if (Element.Nodes[index + 1].Folded)
			{
				return TreeNodeIndicatorStyle.FoldedMiddle;
			}

			return TreeNodeIndicatorStyle.FoldedBottom;
		}

		if (node.HasChildren == null)
		{
			return TreeNodeIndicatorStyle.Collapsed;
		}

		if (node.HasChildren == false)
		{
			return TreeNodeIndicatorStyle.Leaf;
		}

		return node.Expanded ? TreeNodeIndicatorStyle.Expanded : TreeNodeIndicatorStyle.Collapsed;
	}

	void ScheduleOnNodesChanged()
	{
		if (_scheduled)
		{
			return;
		}

		_scheduled = true;

		Dispatcher.RunOnMainThread(() =>
		{
			_scheduled = false;
			UpdateNodesSubscribtions();
		});
	}

	/// <summary>
	/// Diffs the list against the last snapshot. Example: old [A,B], now [B,C] clears A's delegate,
	/// sets C's, and stores [B,C].
	/// </summary>
	void UpdateNodesSubscribtions()
	{
		foreach (var node in _oldNodes)
		{
			if (!Element.Nodes.Contains(node))
			{
				UnsubscribeFromNode(node);
			}
		}

		foreach (var node in Element.Nodes)
		{
			if (!_oldNodes.Contains(node))
			{
				SubscribeToNode(node);
			}
		}

		_oldNodes.Clear();
		_oldNodes.AddRange(Element.Nodes);
	}

	async Task TrySwitchNodeExpandedState(TreeNode node)
	{
		if (node.Folded)
		{
			var index = Element.Nodes.IndexOf(node);

			var branch = new List<TreeNode>();

			for (int i = index; i < Element.Nodes.Count; i++)
			{
				if (!Element.Nodes[i].Folded)
				{
					break;
				}

				branch.Insert(0, Element.Nodes[i]);
			}

			foreach (var b in branch)
			{
				UnfoldNode(b);
			}

			// Collapses rows at exactly MaxVisibleLevels plus the clicked index to bound visible
			// depth. Example: MaxVisibleLevels 3, clicked at index 1: rows of Level 4 lose their
			// shown descendants.
			for (int i = 0; i < Element.Nodes.Count; i++)
			{
				var t = Element.Nodes[i];

				if (t.Level == Element.MaxVisibleLevels + index)
				{
					t.Expanded = false;
					RemoveNodeChildren(t, false);
				}
			}

			if (index > 0)
			{
				CloseFoldingBranch(Element.Nodes[index - 1]);
			}
		}
		else if (node.Expanded)
		{
			node.Expanded = false;
			RemoveNodeChildren(node, false);

			// The first row at the deepest remaining level picks the branch to keep; its Parent
			// links give that branch deepest first.
			var maxLevel = Element.Nodes.Max(x => x.Level);
			var max = Element.Nodes.FirstOrDefault(x => x.Level == maxLevel);

			var targetBranch = new List<TreeNode>();

			TreeNode t = max;
			while (t != null && t.Level >= 0)
			{
				targetBranch.Add(t);
				t = t.Parent;
			}

			// Example: MaxVisibleLevels 2 and a five-node branch: entries 0 to 2 are unfolded if
			// folded, entry 3 becomes the folded bottom and the walk stops.
			for (int i = 0; i < targetBranch.Count; i++)
			{
				if (i > Element.MaxVisibleLevels)
				{
					CloseFoldingBranch(targetBranch[i]);
					break;
				}
				else if (targetBranch[i].Folded)
				{
					UnfoldNode(targetBranch[i]);
				}
			}
		}
		else
		{
			if (!node.ChildrenLoaded)
			{
				await node.LoadChildren(CancellationToken.None);
			}

			if (node.HasChildren.Value)
			{
				// Path from the node up to the root, node first. The ancestor exactly
				// MaxVisibleLevels up becomes the folded bottom; higher ones keep only the rows of
				// their child on this path.
				var activeBranch = new List<TreeNode>();
				TreeNode t = node;
				while (t != null && t.Level >= 0)
				{
					activeBranch.Add(t);
					t = t.Parent;
				}

				for (int i = Element.MaxVisibleLevels; i < activeBranch.Count; i++)
				{
					if (i == Element.MaxVisibleLevels)
					{
						CloseFoldingBranch(activeBranch[i]);
					}
					else
					{
						FoldNode(activeBranch[i], activeBranch[i - 1]);
					}
				}

				var index = Element.Nodes.IndexOf(node);

				node.Expanded = true;

				foreach (var child in node.Children)
				{
					child.Expanded = false;

					index++;

					Element.Nodes.Insert(index, child);
				}


			}
		}

		UpdateNodesIndicators();
		UpdateNodesIndents();
	}

	void FoldNode(TreeNode node, TreeNode activeChild)
	{
		node.Folded = true;

		foreach (var child in node.Children)
		{
			if (child != activeChild)
			{
				RemoveNodeChildren(child, true);
			}
		}
	}

	/// <summary>
	/// For a root, other roots are removed with their descendants. The node's children are then
	/// restored after it: one already in place is skipped with its descendant rows, a missing one
	/// is inserted.
	/// </summary>
	void CloseFoldingBranch(TreeNode node)
	{
		node.Folded = true;

		if (node.Parent.Level < 0)
		{
			foreach (var sibling in node.Parent.Children)
			{
				if (sibling != node)
				{
					RemoveNodeChildren(sibling, true);
				}
			}
		}

		var index = Element.Nodes.IndexOf(node) + 1;

		foreach (var child in node.Children)
		{
			if (index == Element.Nodes.Count || Element.Nodes[index] != child)
			{
				Element.Nodes.Insert(index, child);
				index++;
			}
			else
			{
				index++;

				while (index < Element.Nodes.Count && Element.Nodes[index].Level > child.Level)
				{
					index++;
				}
			}
		}
	}

	/// <summary>
	/// For a root, other roots come back in order: those before it at the top, those after it at
	/// the end. Missing children are then restored as in CloseFoldingBranch.
	/// </summary>
	void UnfoldNode(TreeNode node)
	{
		node.Folded = false;

		var index = 0;

		if (node.Parent.Level < 0)
		{
			foreach (var sibling in node.Parent.Children)
			{
				if (sibling == node)
				{
					index = Element.Nodes.Count;
				}
				else
				{
					Element.Nodes.Insert(index, sibling);
					index++;
				}
			}
		}

		index = Element.Nodes.IndexOf(node) + 1;

		foreach (var child in node.Children)
		{
			if (index == Element.Nodes.Count || Element.Nodes[index] != child)
			{
				Element.Nodes.Insert(index, child);
				index++;
			}
			else
			{
				index++;
				
				while (index < Element.Nodes.Count && Element.Nodes[index].Level > child.Level)
				{
					index++;
				}
			}
		}
	}

	void RemoveNodeChildren(TreeNode node, bool removeNode)
	{
		var index = Element.Nodes.IndexOf(node);

		if (index < 0)
		{
			return;
		}

		// i-- then i++ leaves i unchanged, so after RemoveAt the next row, which slides into i, is
		// checked.
		for (int i = index + 1; i < Element.Nodes.Count; i--, i++)
		{
			if (Element.Nodes[i].Level <= node.Level)
			{
				break;
			}

			Element.Nodes.RemoveAt(i);
		}

		if (removeNode)
		{
			Element.Nodes.RemoveAt(index);
		}
	}

	void UpdateNodesIndicators()
	{
		foreach (var node in Element.Nodes)
		{
			node.IndicatorStyle = GetNodeIndicatorStyle(node);
		}
	}

	void UpdateNodesIndents()
	{
		// Counts the folded rows at the head of the list; unfolded rows shift left by that count.
		// Example: two folded rows give a Level 3 row indent 1.
		var maxCollapsedLevel = 0;

		while (Element.Nodes[maxCollapsedLevel].Folded)
		{
			maxCollapsedLevel++;
		}

		foreach (var node in Element.Nodes)
		{
			if (node.Folded)
			{
				node.IndentLevel = 0;
			}
			else
			{
				node.IndentLevel = Math.Max(0, node.Level - maxCollapsedLevel);
			}
		}
	}

	void SubscribeToNode(TreeNode node)
	{
		if (node == null)
		{
			return;
		}

		node.TrySwitchExpandedStateDelegate = () => TrySwitchNodeExpandedState(node);
	}

	void UnsubscribeFromNode(TreeNode node)
	{
		if (node == null)
		{
			return;
		}

		node.TrySwitchExpandedStateDelegate = null;
	}
}
