/*
 * Presents a model as a list item with text, an optional description and an owned avatar whose
 * image, color, size and text are set through forwarding properties. Text never holds null: null
 * assignments store the current NullText instead. Changing NullText re-runs Setup.
 */
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements
{
    public sealed class AvatarTextItem<MODEL> : CommonItem<MODEL>, IAvatarTextCommonItem
    {
        /// <summary>
        /// _description starts as null, while _text starts equal to _nullText.
        /// </summary>
        private string _nullText, _text, _description;
        private readonly Avatar _avatar = new();

        public AvatarTextItem(MODEL model) : base(model)
        {
            _nullText = "Пусто";
            _text = _nullText;
            // Links the avatar to this item as its parent.
            _avatar.Parent = this;
        }

        /// <summary>
        /// Текст.
        /// </summary>
        public string Text
        {
            get => _text;
            // A null value stores the current _nullText, so with the default placeholder, Text =
            // null reads back as "Пусто".
            set => SetProperty(ref _text, value ?? _nullText);
        }

        /// <summary>
        /// Описание.
        /// </summary>
        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        /// <summary>
        /// Основное изображение.
        /// </summary>
        public ImageSource AvatarImageSource
        {
            get => _avatar.ImageSource;
            set => _avatar.ImageSource = value;
        }

        /// <summary>
        /// Цвет аватара.
        /// </summary>
        public Color AvatarColor
        {
            get => _avatar.Color;
            set => _avatar.Color = value;
        }

        /// <summary>
        /// Размер аватара.
        /// </summary>
        public AvatarSize AvatarSize
        {
            get => _avatar.Size;
            set => _avatar.Size = value;
        }

        /// <summary>
        /// Текст аватара.
        /// </summary>
        public string AvatarText
        {
            get => _avatar.Text;
            set => _avatar.Text = value;
        }

        /// <summary>
        /// Пустой текст.
        /// </summary>
        public string NullText
        {
            get => _nullText;

            set
            {
                // SetProperty returns false when the value is unchanged, so Setup runs only on a
                // real change.
                if (!SetProperty(ref _nullText, value))
                    return;

                Setup();
            }
        }

        #region explicit interface implementation

        /// <summary>
        /// The interface exposes the Avatar object itself rather than the forwarding properties.
        /// </summary>
        Avatar IAvatarTextCommonItem.Avatar => _avatar;
        string IAvatarTextCommonItem.Text => _text;
        string IAvatarTextCommonItem.Description => _description;

        #endregion explicit interface implementation
    }
}
