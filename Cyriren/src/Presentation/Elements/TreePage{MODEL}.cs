/*
 * Typed tree page that creates its own TreeView<MODEL> and forwards the data source, item builders
 * and item page delegate to it. The typed TreeView cast holds because this constructor passes that
 * view. Filtering is created after the base constructor and receives this page.
 */
using System;

namespace Cyriren.Presentation.Elements
{
	public abstract class TreePage<MODEL>
			: TreePage
	{
		public TreePage()
				: base(new TreeView<MODEL>())
		{
			Filtering = new TreeViewPageFiltering<MODEL>(this);
		}

		internal new TreeView<MODEL> TreeView => (TreeView<MODEL>)base.TreeView;

		public TreeViewDataSource<MODEL> DataSource => TreeView.DataSource;

		public TreeViewPageFiltering<MODEL> Filtering { get; }

		public void RegisterBuildItemDelegate(Func<MODEL, Item<MODEL>> buildItemDelegate)
		{
			TreeView.RegisterBuildItemDelegate(buildItemDelegate);
		}

		public void RegisterBuildItemDelegate<T>(Func<T, Item<T>> buildItemDelegate)
		{
			TreeView.RegisterBuildItemDelegate(buildItemDelegate);
		}

		public Func<MODEL, ContentPage> CreateItemPageDelegate
		{
			get => TreeView.CreateItemPageDelegate;
			set => TreeView.CreateItemPageDelegate = value;
		}
	}
}
