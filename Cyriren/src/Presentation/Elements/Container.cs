namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Elements container.
    /// </summary>
    /// <remarks>
    /// Контейнер элементов.
    /// </remarks>
    public abstract class Container : Element
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <remarks>
        /// Конструктор по умолчанию.
        /// </remarks>
        internal Container() { }

        /// <summary>
        /// Returns true - it's container.
        /// </summary>
        /// <remarks>
        /// Возвращает true - это контейнер.
        /// </remarks>
        internal sealed override bool IsContainer => true;
    }
}
