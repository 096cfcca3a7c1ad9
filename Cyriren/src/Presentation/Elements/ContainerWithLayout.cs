using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Контейнерный элемент с компоновкой.
    /// </summary>
    public abstract class ContainerWithLayout : Container, IHidden
    {
        /// <summary>
        /// Пустая компоновка для размещения в ней создаваемых элементов без вывода их на страницу.
        /// Используется в конструкторах элементов по умолчанию, без задания начальной компоновки.
        /// </summary>
        private class EmptyLayout : Layout { }

        /// <summary>
        /// Компоновка.
        /// </summary>
        private Layout _layout;

        /// <summary>
        /// Notifies only on change through SetProperty.
        /// </summary>
        private GridCell _cell;

        /// <summary>
        /// Создаёт экземпляр класса <see cref="ContainerWithLayout"/>
        /// </summary>
        internal ContainerWithLayout() : base()
        {
            // A container never starts with a null layout; the empty placeholder holds children
            // without displaying them.
            _layout = new EmptyLayout();
            AttachChildrenCollection(_layout.Grid.Cells);
        }

        /// <summary>
        /// Компоновка.
        /// </summary>
        public Layout Layout
        {
            get => _layout;

            set
            {
                // Null is turned into a fresh placeholder, unless one is already in place, so
                // Layout is never null after assignment.
                if (value == null)
                {
                    if (_layout is EmptyLayout)
                        return;

                    value = new EmptyLayout();
                }
                else if (_layout == value)
                    return;

                // The old layout's cells are detached before switching so children are never
                // attached to two layouts at once.
                if (_layout != null)
                    DetachChildrenCollection(_layout.Grid.Cells);

                _layout = value;

                // The new layout's cells become this container's children.
                if (_layout != null)
                    AttachChildrenCollection(_layout.Grid.Cells);

                FirePropertyChanged(nameof(Layout));
            }
        }

        /// <summary>
        /// Hidden.
        /// </summary>
        public new bool Hidden { get => base.Hidden; set => base.Hidden = value; }

        /// <summary>
        /// Cell.
        /// </summary>
        internal GridCell Cell { get => _cell; set => SetProperty(ref _cell, value); }
    }
}
