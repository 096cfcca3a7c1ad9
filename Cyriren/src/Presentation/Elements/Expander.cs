using Cyriren.Presentation.Elements.Internal;
using System.ComponentModel;

namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Сворачивающийся элемент.
    /// </summary>
    internal class Expander : ContainerWithLayout, IInteractive
    {
        private bool _expanded;
        private string _title;

        /// <summary>
        /// Компоновка, когда элемент развёрнутый.
        /// </summary>
        private Layout _expandedLayout;

        /// <summary>
        /// Компоновка, когда элемент свёрнутый.
        /// </summary>
        private Layout _collapsedLayout;

        /// <summary>
        /// Создаёт экземпляр класса <see cref="Expander"/>
        /// </summary>
        public Expander() : base()
        {
            // Set in the constructor, so an expander starts expanded.
            Expanded = true;
            // The expander listens to its own notifications to follow Parent changes.
            PropertyChanged += OnExpanderParentChanged;
        }

        /// <summary>
        /// Отслеживает изменение родительского элемента и сообщает, что изменилось содержимое сворачивающегося элемента. 
        /// </summary>
        /// <param name="sender"><see cref="Expander"/></param>
        /// <param name="e">Информация о событии изменения свойства</param>
        private void OnExpanderParentChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(Parent))
                return;

            // Content is computed from Parent, so a change of Parent is reported as a change of
            // Content.
            FirePropertyChanged(nameof(Content));
        }

        /// <summary>
        /// Развёрнут ли элемент.
        /// </summary>
        public bool Expanded
        {
            get => _expanded;
            set => SetProperty(ref _expanded, value);
        }

        /// <summary>
        /// Содержимое, то есть родитель этого элемента.
        /// </summary>
        public Element Content => Parent;

        /// <summary>
        /// Заголовок.
        /// </summary>
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        /// <summary>
        /// Компоновка, когда элемент развёрнутый.
        /// </summary>
        public Layout ExpandedLayout
        {
            get => _expandedLayout;
            // Only stored and notified; nothing here switches the active layout when Expanded
            // changes.
            set => SetProperty(ref _expandedLayout, value);
        }

        /// <summary>
        /// Компоновка, когда элемент свёрнутый.
        /// </summary>
        public Layout CollapsedLayout
        {
            get => _collapsedLayout;
            set => SetProperty(ref _collapsedLayout, value);
        }

        /// <summary>
        /// Переключает состояние развёрнутости.
        /// </summary>
        void IInteractive.Hit() => Expanded = !Expanded;
    }
}
