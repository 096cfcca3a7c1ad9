using System;

namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Represents a button for displaying a ActionForm.
    /// </summary>
    public class ShowActionFormButton : ButtonBase
    {
        /// <summary>
        /// A factory for the form shown by this button, invoked each time through the delegate.
        /// </summary>
        Func<ActionForm> _createActionFormDelegate;

        /// <summary>
        /// Creates a button for displaying a ActionForm. 
        /// </summary>
        public ShowActionFormButton() : base()
        {
        }

        /// <summary>
        /// Creates a button for displaying a ActionForm with the specified text and button style.
        /// </summary>
        /// <param name="text">The text of the button.</param>
        /// <param name="style">The style of button</param>
        public ShowActionFormButton(string text, ButtonStyle style = ButtonStyle.Default) : base(text)
        {
            // Applies the style after the base constructor has set the text.
            Style = style;
        }

        /// <summary>
        /// Creates a button for displaying a ActionForm with the specified icon and button style.
        /// </summary>
        /// <param name="icon">Button icon.</param>
        /// <param name="style">The style of button</param>
        public ShowActionFormButton(IconType icon, ButtonStyle style = ButtonStyle.Default) : base(icon)
        {
            // Applies the style after the base constructor has set the icon.
            Style = style;
        }

        /// <summary>
        ///Gets the screen.
        /// </summary>
        public ContentPage Page { get; internal set; }

        public Func<ActionForm> CreateActionFormDelegate
        {
            get => _createActionFormDelegate;
            set => SetProperty(ref _createActionFormDelegate, value, nameof(CreateActionFormDelegate));
        }

        /// <summary>
        /// The style of button.
        /// </summary>
        public new ButtonStyle Style
        {
            get => base.Style;
            set => base.Style = value;
        }

        public new string Text
        {
            get => base.Text;
            set => base.Text = value;
        }
    }
}
