namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Команда - обработчик, например, действия нажатия элемента интерфейса, сообщения от источника сообщений и пр.
    /// </summary>
    internal class Command : Interactive
    {
        /// <summary>
        /// Создаёт экземляр класса <see cref="Command"/>
        /// </summary>
        public Command()
        {
        }
    }
}
