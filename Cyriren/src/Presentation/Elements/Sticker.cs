namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Represents an element for creating a viewing area.
    /// </summary>
    public class Sticker : ContainerWithLayout
    {
        /// <summary>
        /// The visual style, settable in the constructor or later.
        /// </summary>
        StickerStyle _style;

        /// <summary>
        /// Creates an item to create a bar.

        /// </summary>
        public Sticker() : base() { }

        /// <summary>
        /// Creates an item to create a bar.

        /// </summary>
        public Sticker(StickerStyle style) : this() => _style = style;

        /// <summary>
        /// The appearance of the sticker.

        /// </summary>
        public StickerStyle Style
        {
            get => _style;
            set => SetProperty(ref _style, value, nameof(Style));
        }
    }
}
