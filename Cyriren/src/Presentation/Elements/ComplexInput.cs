using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Base class for complex input, such as calendar input, phone number input, etc...
    /// </summary>
    /// <remarks>
    /// Базовый класс комплексного поля ввода, такого как календарь,
    /// ввод телефонных номеров и прочее...
    /// </remarks>
    public abstract class ComplexInput : Entry, IActive
    {
        /// <summary>
        /// Raised as a change notification only on real transitions.
        /// </summary>
        private bool _active;

        /// <summary>
        /// Builds and set value of the content.
        /// </summary>
        /// <remarks>
        /// Сборка и установка значения содержимого.
        /// </remarks>
        protected internal abstract void BuildValue();

        /// <summary>
        /// Setup inner elements.
        /// </summary>
        /// <remarks>
        /// Настройка визуальных элементов.
        /// </remarks>
        protected internal abstract void SetupElements();

        /// <summary>
        /// Always return true.
        /// </summary>
        /// <remarks>
        /// Всегда возвращает true.
        /// </remarks>
        internal sealed override bool IsContainer => true;

        /// <summary>
        /// Gets content of the entry.
        /// </summary>
        /// <remarks>
        /// Содержимое поля ввода.
        /// </remarks>
        internal Box Content { get; } = new();

        /// <summary>
        /// Creates instance of the <see cref="ComplexInput"/>.
        /// </summary>
        /// <param name="caption">Caption of the complex input.</param>
        /// <remarks>
        /// Создаёт экземпляр класса <see cref="ComplexInput"/>
        /// </remarks>
        internal ComplexInput(string caption) : base(caption)
        {
            // Parenting the box first means its children belong to this input's tree.
            Content.Parent = this;
            // Layout changes on the inner box are relayed so listeners of the input see a Layout
            // change too.
            Content.PropertyChanged += OnContentPropertyChanged;
        }

        /// <summary>
        /// True if entry is current.
        /// </summary>
        /// <remarks>
        /// True, если поле ввода - текущее.
        /// </remarks>
        public bool Active
        {
            get => _active;
            set
            {
                // Equal assignments are ignored so no notification fires.
                if (_active == value)
                    return;

                _active = value;
                FirePropertyChanged(nameof(Active));
            }
        }

        /// <summary>
        /// The input has no layout of its own; this forwards to the inner box.
        /// </summary>
        internal Layout Layout { get => Content.Layout; set => Content.Layout = value; }

        private void OnContentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Other box property changes are not forwarded.
            if (e.PropertyName == nameof(Layout))
                FirePropertyChanged(nameof(Layout));
        }
    }
}
