using System.Collections.ObjectModel;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Страница со стеком вложенных страниц: страницы стека - её дети.
/// </summary>
public abstract class BaseNavigationPage : Page
{
	internal BaseNavigationPage(Page rootPage)
	{
		AttachChildrenCollection(NavigationStack);

		if (rootPage != null)
			NavigationStack.Add(rootPage);
	}

	public BatchObservableCollection<Page> NavigationStack { get; } = [];

	public abstract void PushPage(Page page);

	public abstract void PopToPage(Page page);

	public abstract void ReplaceRootPage(Page page);

	protected void Push(Page page) => PushPageCore(page);

	/// <summary>
	/// The pushed page appears when this page is active.
	/// </summary>
	protected virtual void PushPageCore(Page page)
	{
		NavigationStack.Add(page);
		page.Appear();
	}

	/// <summary>
	/// Removes the top page, which disappears and closes.
	/// </summary>
	protected virtual void PopPageCore()
	{
		var page = NavigationStack[NavigationStack.Count - 1];
		page.Disappear();
		NavigationStack.RemoveAt(NavigationStack.Count - 1);
		page.Close();
	}

	/// <summary>
	/// The pages of the stack close with this page, the top one first.
	/// </summary>
	internal override void Close()
	{
		for (var i = NavigationStack.Count - 1; i >= 0; i--)
			NavigationStack[i].Close();

		base.Close();
	}

	protected virtual Page Pop()
	{
		var page = NavigationStack.LastOrDefault();
		if (page != null)
			PopPageCore();

		return page;
	}

	/// <summary>
	/// Closes the whole stack and starts it again from the page.
	/// </summary>
	protected void ReplaceRoot(Page page)
	{
		while (NavigationStack.Count > 0)
			PopPageCore();

		PushPageCore(page);
	}
}
