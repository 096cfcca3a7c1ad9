/*
 * Shows one model in a body-styled label. The label text comes from a replaceable delegate and
 * falls back to the model's ToString, then to a placeholder string. Setup refreshes the label, and
 * so does each change to the delegate or placeholder.
 */
using System;


namespace Cyriren.Presentation.Elements.CommonItems
{
    public class TextItem<MODEL> : Item<MODEL>
    {
        private Func<MODEL, string> _getTextDelegate;
        private string _nullText;

        public TextItem(MODEL model, Func<MODEL, string> getTextDelegate)
            :
            base(model)
        {
            _nullText = "Пусто";
            _getTextDelegate = getTextDelegate;

            Layout = Text;
        }

        public Label Text { get; } = new ()
        {
            Style = TextStyle.Body
        };

        protected override void Setup()
        {
            Text.Text = GetText();
        }

        public Func<MODEL, string> GetTextDelegate
        {
            get => _getTextDelegate;
            set
            {
                if (SetProperty(ref _getTextDelegate, value))
                {
                    Text.Text = GetText();
                }
            }
        }

        public string NullText
        {
            get => _nullText;
            set
            {
                if (SetProperty(ref _nullText, value))
                {
                    SetProperty(ref _nullText, value);
                    Text.Text = GetText();
                }
            }
        }

        /// <summary>
        /// Subclasses override this to format the model when no delegate is set.
        /// </summary>
        protected virtual string GetDefaultText(MODEL value)
        {
            return value?.ToString();
        }

        private string GetText()
        {
            // Example: with no delegate and a null model, GetDefaultText returns null, so NullText
            // is shown. A delegate that returns null also falls through to NullText.
            return (_getTextDelegate ?? GetDefaultText)?.Invoke(Model)
                ?? NullText;
        }
    }
}
