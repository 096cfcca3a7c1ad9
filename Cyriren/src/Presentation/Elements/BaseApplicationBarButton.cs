namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Конпка в панели навигации
    /// </summary>
    public abstract class BaseApplicationBarButton : Interactive, Internal.IText, Internal.IHidden, Internal.IHint
    {
        private string _category;
        private bool _selected;
        private PanelIconType _icon;
        private string _text;
        private string _hint;
        
        internal BaseApplicationBarButton()
        {
            // New buttons start in the "default" category, so buttons never given a category still
            // fall into one shared group.
            _category = "default";
        }

        /// <summary>
        /// Категория для группировки при преобразовании в главное меню и быстрые действия
        /// </summary>
        public string Category
        {
            get => _category;
            set => SetProperty(ref _category, value);
        }

        /// <summary>
        /// Кнопка сейчас выбрана пользователем
        /// </summary>
        internal bool Selected
        {
            get => _selected;
            set => SetProperty(ref _selected, value);
        }

        /// <summary>
        /// Иконка кнопки
        /// </summary>
        public PanelIconType Icon
        {
            get => _icon;
            set => SetProperty(ref _icon, value);
        }

        /// <summary>
        /// Текст кнопки
        /// </summary>
        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        /// <summary>
        /// Текст подсказки
        /// </summary>
        public string Hint
        {
            get => _hint;
            set => SetProperty(ref _hint, value);
        }

        /// <summary>
        /// Кнопка скрыта
        /// </summary>
        public new bool Hidden
        {
            get => base.Hidden;
            set => base.Hidden = value;
        }
    }
}
