using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Cyriren.Platform;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Элемент дерева приложения. Свои контроллеры элемент запускает при старте, а контроллеры и
/// построители компонентов представления - при привязке к представлению.
/// </summary>
public abstract class Element : BaseNotifyPropertyChanged, IElement
{
	private static int _lastKey;

	private readonly ObservableCollection<Element> _children = [];
	private readonly Dictionary<string, Visibility> _visibilities = [];
	private Dictionary<object, List<Element>> _childrenCollections;
	private Element _parent;
	private Visibility _visibility;
	private bool _outOfVisibilityTree;
	private Expander _expander;
	private ExpanderView _expanderView;
	private IAccessRule _accessRule;
	private List<IController> _controllers;
	private List<IController> _viewControllers;

	internal Element()
	{
		Key = Interlocked.Increment(ref _lastKey);
		Children = new ReadOnlyObservableCollection<Element>(_children);
	}

	public ElementKey Key { get; }

	/// <summary>
	/// Setting the parent makes this element its child; a child of a started parent starts at once.
	/// </summary>
	public Element Parent
	{
		get => _parent;
		internal set
		{
			if (_parent == value)
				return;

			_parent?._children.Remove(this);
			_parent = value;
			value?._children.Add(this);
			FirePropertyChanged();

			if (value is { Initialized: true })
				Start();
		}
	}

	internal ReadOnlyObservableCollection<Element> Children { get; }

	/// <summary>
	/// The nearest root up the parent chain, this element included.
	/// </summary>
	internal IRootElement Root => this as IRootElement ?? Parent?.Root;

	internal virtual bool IsContainer => false;

	#region Visibility

	/// <summary>
	/// The most restrictive of the values set under each context.
	/// </summary>
	internal Visibility Visibility
	{
		get => _visibility;
		private set => SetProperty(ref _visibility, value);
	}

	internal void SetVisibility(Visibility visibility, string? context = null)
	{
		_visibilities[context ?? string.Empty] = visibility;
		Visibility = _visibilities.Values.Max();
	}

	Visibility IVisual.Visibility => Visibility;

	void IVisual.SetVisibility(Visibility visibility, string context) => SetVisibility(visibility, context);

	IReadOnlyCollection<KeyValuePair<string, Visibility>> IVisual.ActiveVisibilityContexts => _visibilities;

	internal bool Hidden
	{
		get => Visibility == Visibility.Hidden;
		set => SetVisibility(value ? Visibility.Hidden : Visibility.VisibleEnabled, nameof(Hidden));
	}

	/// <summary>
	/// True when this element or one of its parents is hidden.
	/// </summary>
	internal bool OutOfVisibilityTree
	{
		get => _outOfVisibilityTree;
		set => SetProperty(ref _outOfVisibilityTree, value);
	}

	internal void Hide(string? context = null) => SetVisibility(Visibility.Hidden, context);

	internal void ShowButDisable(string? context = null) => SetVisibility(Visibility.VisibleDisabled, context);

	internal void ShowAndEnable(string? context = null) => SetVisibility(Visibility.VisibleEnabled, context);

	internal void HideIfTrueOrShow(bool condition, string? context = null) => SetVisibility(condition ? Visibility.Hidden : Visibility.VisibleEnabled, context);

	internal void ShowIfTrueOrHide(bool condition, string? context = null) => SetVisibility(condition ? Visibility.VisibleEnabled : Visibility.Hidden, context);

	#endregion

	/// <summary>
	/// The expander that wraps this element; it is this element's child.
	/// </summary>
	internal Expander Expander
	{
		get => _expander;
		set
		{
			var old = _expander;
			if (!SetProperty(ref _expander, value))
				return;

			if (old?.Parent == this)
				old.Parent = null;

			if (value != null)
				value.Parent = this;
		}
	}

	/// <summary>
	/// The expander view that shows this element.
	/// </summary>
	internal ExpanderView ExpanderView
	{
		get => _expanderView;
		set => SetProperty(ref _expanderView, value);
	}

	public IAccessRule AccessRule
	{
		get => _accessRule;
		set => SetProperty(ref _accessRule, value);
	}

	#region Children collections

	/// <summary>
	/// Items of the collection become children of this element while they are in it. The collection
	/// must enumerate as elements (a collection of grid cells enumerates as the cells' elements).
	/// </summary>
	internal void AttachChildrenCollection(INotifyCollectionChanged collection)
	{
		(_childrenCollections ??= new(ReferenceEqualityComparer.Instance))[collection] = [];
		collection.CollectionChanged += OnChildrenCollectionChanged;
		SyncChildrenCollection(collection);
	}

	internal void DetachChildrenCollection(INotifyCollectionChanged collection)
	{
		collection.CollectionChanged -= OnChildrenCollectionChanged;

		foreach (var item in _childrenCollections[collection].Where(x => x.Parent == this))
			item.Parent = null;

		_childrenCollections.Remove(collection);
	}

	private void OnChildrenCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
	{
		SyncChildrenCollection((INotifyCollectionChanged)sender);
	}

	/// <summary>
	/// Elements that left the collection are detached and new ones adopted, whatever the change was.
	/// </summary>
	private void SyncChildrenCollection(INotifyCollectionChanged collection)
	{
		var tracked = _childrenCollections[collection];
		var current = ((IEnumerable<Element>)collection).Where(x => x != null).ToList();

		foreach (var item in tracked.Except(current).Where(x => x.Parent == this))
			item.Parent = null;

		foreach (var item in current.Except(tracked))
			item.Parent = this;

		tracked.Clear();
		tracked.AddRange(current);
	}

	#endregion

	#region Life cycle

	internal bool Initialized { get; private set; }

	/// <summary>
	/// Не даёт завершить элемент, оставшийся без родителя.
	/// </summary>
	internal bool KeepAlive { get; set; }

	protected virtual void Setup()
	{
	}

	/// <summary>
	/// Starts the element's own controllers, then its children.
	/// </summary>
	internal virtual void Start()
	{
		if (Initialized)
			return;

		Initialized = true;
		Setup();
		_controllers = StartControllers(null);

		foreach (var child in _children.ToList())
			child.Start();
	}

	internal virtual void Finish()
	{
		if (!Initialized)
			return;

		foreach (var child in _children.ToList())
			child.Finish();

		FinishControllers(ref _controllers);
		Initialized = false;
	}

	#endregion

	#region Views

	internal View BindedView { get; private set; }

	/// <summary>
	/// Views bound to this element through the binding manager.
	/// </summary>
	internal List<object> BindedViews { get; } = [];

	/// <summary>
	/// Starts the controllers and component builders found for the view and this element.
	/// </summary>
	internal void Bind(View view)
	{
		BindedView = view;
		_viewControllers = StartControllers(view);
	}

	internal void Unbind()
	{
		FinishControllers(ref _viewControllers);
		BindedView = null;
	}

	void IElement.BindView(object view) => Bind((View)view);

	void IElement.UnbindView() => Unbind();

	object IElement.BindedView => BindedView;

	private List<IController> StartControllers(View? view)
	{
		var controllers = new List<IController>();

		foreach (var controller in Service<ControllersFactoryMap>.GetInstance().BuildControllers(view, this))
			if (controller.Start(view, this))
				controllers.Add(controller);

		return controllers;
	}

	private static void FinishControllers(ref List<IController> controllers)
	{
		if (controllers == null)
			return;

		// In reverse start order, so later controllers finish first.
		for (int i = controllers.Count - 1; i >= 0; i--)
			controllers[i].Finish();

		controllers = null;
	}

	#endregion
}
