using Cyriren.Presentation.Elements.Internal;
using System;

namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Простой текстовый элемент - единица представления одного объекта.
    /// </summary>
    internal class SimpleItem : Item, ITextCommonItem
    {
        /// <summary>
        /// Null means the default formatting is used.
        /// </summary>
        private Func<object, string> _formatContentDelegate;
        private string _attentionMessage;

        /// <summary>
        /// Создаёт экземпляр класса <see cref="SimpleItem"/>
        /// </summary>
        /// <param name="model">Данные, представляемые данным элементом</param>
        public SimpleItem(object model) : base(model)
        {
            // The label is the item's whole layout, so whatever FormatContent returns is what is
            // shown.
            Layout = Content;
        }

        /// <summary>
        /// Содержимое.
        /// </summary>
        public Label Content { get; } = new();

        /// <summary>
        /// Выполняет начальную настройку элемента.
        /// </summary>
        protected override void Setup() => Content.Text = FormatContent();

        /// <summary>
        /// Форматирует текстовое содержимое элемента на основании модели <see cref="Item{MODEL}.Model"/>
        /// </summary>
        /// <returns>
        /// Отформатированный текст для содержимого элемента <see cref="Content"/>
        /// </returns>
        protected virtual string FormatContent()
            => (FormatContentDelegate ?? DefaultFormatContent)(Model);

        /// <summary>
        /// Делегат, используемы для форматирования текста содержимого элемента на основании модели.
        /// </summary>
        public Func<object, string> FormatContentDelegate
        {
            get => _formatContentDelegate;
            set
            {
                // Reformats only when a different delegate is assigned, keeping the label in step
                // with the formatter without redundant updates.
                if (!SetProperty(ref _formatContentDelegate, value))
                    return;

                Content.Text = FormatContent();
            }
        }

        /// <summary>
        /// Трансформация любого значения в строку.
        /// </summary>
        /// <param name="value">Форматируемое значение</param>
        /// <returns>Строковое представление значения</returns>
        private static string DefaultFormatContent(object value)
            => value == null ? null : value.ToString();

        /// <summary>
        /// Сообщение, устанавливаемое элементу контроллера.
        /// </summary>
        public string AttentionMessage
        {
            get => _attentionMessage;
            set => SetProperty(ref _attentionMessage, value);
        }

        /// <summary>
        /// Возвращает true, если элемент доступен для выполнения действия нажатия.
        /// </summary>
        internal override bool Hittable => string.IsNullOrEmpty(_attentionMessage);

        #region explicit ITextCommonItem member implementation

        /// <summary>
        /// Reads the label's current text, so it reflects the last formatting rather than the model
        /// itself.
        /// </summary>
        string ITextCommonItem.Text => Content.Text;
        string ICommonItem.AttentionMessage { get => AttentionMessage; set => AttentionMessage = value; }

        #endregion explicit ITextCommonItem member implementation
    }
}
