using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Базовый класс для элементов <see cref="AvatarTextItem{MODEL}"/> и <see cref="SignInOut{MODEL, BINDED_PROPERTY}"/>
    /// </summary>
    /// <typeparam name="MODEL">Тип данных, привязанных к элементу</typeparam>
    public abstract class CommonItem<MODEL> : Item<MODEL>, ICommonItem
    {
        /// <summary>
        /// A non-empty message marks the item as blocked for clicks.
        /// </summary>
        private string _attentionMessage;

        /// <summary>
        /// Создаёт экземпляр класса элемента <see cref="CommonItem{MODEL}"/>
        /// </summary>
        /// <param name="model">Данные, привязанные к элементу</param>
        internal CommonItem(MODEL model) : base(model)
        {
        }

        /// <summary>
        /// Сообщение, устанавливаемое элементу контроллера.
        /// </summary>
        internal string AttentionMessage
        {
            get => _attentionMessage;
            set => SetProperty(ref _attentionMessage, value);
        }

        /// <summary>
        /// Возвращает true, если элемент доступен для выполнения действия нажатия.
        /// </summary>
        internal override bool Hittable => string.IsNullOrEmpty(_attentionMessage);

        #region explicit interface ICommonItem implementation

        /// <summary>
        /// The interface lets outside code set the message while the class property stays internal.
        /// </summary>
        string ICommonItem.AttentionMessage { get => AttentionMessage; set => AttentionMessage = value; }

        #endregion explicit interface ICommonItem implementation
    }
}
