using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// Part of a view that builds one view state; its children build theirs after it.
/// </summary>
internal abstract class BaseComponent
{
	private readonly ViewId _id;
	private List<Func<Style>>? _styles;

	/// <summary>
	/// A component with no id of its own overrides Id.
	/// </summary>
	protected BaseComponent(ViewId? viewId)
	{
		_id = viewId ?? default;
	}

	public virtual ViewId Id => _id;

	protected abstract IViewState? BuildViewState();

	/// <summary>
	/// A hidden component gives no states, so its ids leave the client.
	/// </summary>
	public virtual IEnumerable<IViewState> CollectViewStates()
	{
		if (IsHiddenComponent(this))
			yield break;

		var state = BuildViewState();
		if (state != null)
		{
			if (_styles != null)
				foreach (var getStyle in _styles)
					state.ApplyStyle(getStyle());

			yield return state;
		}

		foreach (var child in GetChildren() ?? [])
			foreach (var childState in child.CollectViewStates())
				yield return childState;
	}

	public virtual IEnumerable<BaseComponent> GetChildren() => [];

	/// <summary>
	/// The style is read again on every build.
	/// </summary>
	public virtual void Decorate(Func<Style> getStyle)
	{
		(_styles ??= []).Add(getStyle);
	}

	public BaseComponent WithStyle(Style style)
	{
		Decorate(() => style);
		return this;
	}

	public virtual bool NeedRenderChildElement(Element element) => true;

	protected static ViewId GetViewId(Element element) => element.BindedView.Id;

	/// <summary>
	/// The id of the outermost component of the element's view.
	/// </summary>
	protected static ViewId GetHierarchyViewId(Element element) => element.BindedView.HierrachyId;

	protected static bool IsHiddenElement(Element? element) => element.IsHidden();

	internal static bool IsHiddenComponent(BaseComponent component) => component is IHidableComponent { Hidden: true };
}
