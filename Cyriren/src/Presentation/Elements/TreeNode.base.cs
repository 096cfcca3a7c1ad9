using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Elements
{
	/// <summary>
	/// Узел дерева: модель, уровень, дочерние узлы (загружаются по требованию) и состояние показа.
	/// </summary>
	internal abstract class TreeNode : BaseNotifyPropertyChanged
	{
		object _model;
		bool? _hasChildren;
		bool _childrenLoaded;
		bool _expanded;
		bool _folded;
		IconType _icon;
		int _indentLevel;
		TreeNodeIndicatorStyle _indicatorStyle;
		Func<Task> _trySwitchExpandedStateDelegate;

		internal TreeNode(object model, int level, TreeView treeView)
		{
			_model = model;
			Level = level;
			TreeView = treeView;
		}

		public object Model => _model;

		/// <summary>
		/// Уровень вложенности; у корней 0.
		/// </summary>
		public int Level { get; }

		internal TreeView TreeView { get; }

		internal TreeNode Parent { get; set; }

		internal List<TreeNode> Children { get; set; } = new List<TreeNode>();

		/// <summary>
		/// Null - неизвестно, есть ли у узла дочерние узлы.
		/// </summary>
		public bool? HasChildren
		{
			get => _hasChildren;
			internal set => SetProperty(ref _hasChildren, value);
		}

		internal bool ChildrenLoaded
		{
			get => _childrenLoaded;
			set => SetProperty(ref _childrenLoaded, value);
		}

		public bool Expanded
		{
			get => _expanded;
			internal set => SetProperty(ref _expanded, value);
		}

		/// <summary>
		/// Узел свёрнут в цепочку предков над показанной ветвью.
		/// </summary>
		internal bool Folded
		{
			get => _folded;
			set => SetProperty(ref _folded, value);
		}

		public IconType Icon
		{
			get => _icon;
			internal set => SetProperty(ref _icon, value);
		}

		internal int IndentLevel
		{
			get => _indentLevel;
			set => SetProperty(ref _indentLevel, value);
		}

		internal TreeNodeIndicatorStyle IndicatorStyle
		{
			get => _indicatorStyle;
			set => SetProperty(ref _indicatorStyle, value);
		}

		internal Func<Task> TrySwitchExpandedStateDelegate
		{
			get => _trySwitchExpandedStateDelegate;
			set => SetProperty(ref _trySwitchExpandedStateDelegate, value);
		}

		internal abstract Task<List<TreeNode>> LoadChildrenCore(CancellationToken cancellation);

		/// <summary>
		/// Loads the children once; a cancelled load leaves the node not loaded.
		/// </summary>
		public virtual async Task LoadChildren(CancellationToken cancellation = default)
		{
			if (ChildrenLoaded)
				return;

			var children = await LoadChildrenCore(cancellation);
			if (children == null)
				return;

			Children = children;
			HasChildren = children.Count > 0;
			ChildrenLoaded = true;
		}
	}
}
