namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Сворачиваемое представление чужого содержимого: в отличие от Expander, содержимое задаётся
    /// явно, а не берётся из родителя.
    /// </summary>
    internal class ExpanderView : Container
    {
        private Element _content;
        private bool _expanded;
        private string _title;

        public ExpanderView()
        {
            // Starts expanded, like Expander.
            _expanded = true;
        }

        /// <summary>
        /// Содержимое.
        /// </summary>
        public Element Content
        {
            get => _content;
            set => SetProperty(ref _content, value);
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
        /// Заголовок.
        /// </summary>
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }
    }
}
