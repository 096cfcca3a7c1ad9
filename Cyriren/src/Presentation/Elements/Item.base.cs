using System;
using System.Collections.ObjectModel;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Элемент списка - представление одной модели. Содержимое задаётся компоновкой, кнопки при
/// наведении собираются в ActionButtons из HoverButtons и SystemButtons.
/// </summary>
public class Item : ContainerWithLayout, Internal.IInteractive, Internal.IModelBasedElement
{
	private readonly Internal.ModelBasedElement _instance;
	private bool _selected;
	private bool _displayed;
	private bool _highlighted;
	private int _shift;
	private Action _setupDelegate;

	public Item(object model)
	{
		_instance = new Internal.ModelBasedElement(this, model, true);
		AttachChildrenCollection(ActionButtons);
	}

	/// <summary>
	/// Модель, представляемая элементом.
	/// </summary>
	public object Model
	{
		get => _instance.Model;
		set => _instance.Model = value;
	}

	Internal.ModelBasedElement Internal.IModelBasedElement.Instance => _instance;

	void Internal.IModelBasedElement.Initialize()
	{
	}

	void Internal.IModelBasedElement.Setup() => Setup();

	/// <summary>
	/// Модель удалена: элемент уходит из списка вместе с ней; элемент внутри прозрачной для него
	/// обёртки (строки дерева) уходит вместе с обёрткой.
	/// </summary>
	void Internal.IModelBasedElement.FireDeleted()
	{
		var item = this.FindParent<Item>() is { TransparentForChildItem: true } wrapper ? wrapper : this;
		(item.Parent as ItemsView)?.DataSource.RemoveModel(item.Model);
	}

	/// <summary>
	/// Вызывается при начальной настройке элемента.
	/// </summary>
	public Action SetupDelegate
	{
		get => _setupDelegate;
		set => SetProperty(ref _setupDelegate, value);
	}

	protected override void Setup() => SetupDelegate?.Invoke();

	public bool Selected
	{
		get => _selected;
		internal set => SetProperty(ref _selected, value);
	}

	/// <summary>
	/// Элемент сейчас виден в области прокрутки списка.
	/// </summary>
	public bool Displayed
	{
		get => _displayed;
		internal set => SetProperty(ref _displayed, value);
	}

	/// <summary>
	/// Подсветка элемента при выборе с клавиатуры.
	/// </summary>
	internal bool Highlighted
	{
		get => _highlighted;
		set => SetProperty(ref _highlighted, value);
	}

	/// <summary>
	/// Сдвиг (уровень отступа) элемента в сгруппированном списке.
	/// </summary>
	internal int Shift
	{
		get => _shift;
		set => SetProperty(ref _shift, value);
	}

	internal virtual bool Selectable => true;

	internal virtual bool Hittable => true;

	/// <summary>
	/// Элемент-обёртка, который пропускает к вложенному элементу его собственное поведение.
	/// </summary>
	internal virtual bool TransparentForChildItem => false;

	/// <summary>
	/// Кнопки, заданные пользователем.
	/// </summary>
	public ObservableCollection<HoverButton> HoverButtons { get; } = new();

	/// <summary>
	/// Кнопки, добавляемые контроллерами библиотеки.
	/// </summary>
	internal ObservableCollection<HoverButton> SystemButtons { get; } = new();

	/// <summary>
	/// Показываемые кнопки; они же дочерние элементы.
	/// </summary>
	internal ObservableCollection<HoverButton> ActionButtons { get; } = new();

	internal event EventHandler Hit;

	internal void EmulateHit() => Hit?.Invoke(this, EventArgs.Empty);

	void Internal.IInteractive.Hit() => EmulateHit();
}
