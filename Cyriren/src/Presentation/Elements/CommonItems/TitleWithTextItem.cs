/*
 * Shows a model as a body-styled title above a light description line that is hidden when empty.
 * Each line comes from its own delegate or from an overridable default. The title falls back to
 * ToString and then to NullTitle, while the description has no placeholder. Setup fills both
 * labels, and changing a delegate or NullTitle refreshes only the label it affects.
 */
using System;


namespace Cyriren.Presentation.Elements.CommonItems
{
    public class TitleWithTextItem<MODEL> : Item<MODEL>
    {
        private Func<MODEL, string> _getTitleDelegate;
        private Func<MODEL, string> _getTextDelegate;
        private string _nullTitle;

        public TitleWithTextItem(
            MODEL model,
            Func<MODEL, string> getTitleDelegate = null,
            Func<MODEL, string> getTextDelegate = null)
            :
            base(model)
        {
            _nullTitle = "Пусто";
            _getTitleDelegate = getTitleDelegate;
            _getTextDelegate = getTextDelegate;

            // Both labels already exist here, because auto-property initializers run before the
            // constructor body.
            Layout = new VerticalStack(Title, Text);
        }

        public Label Title { get; } = new ()
        {
            Style = TextStyle.Body,
        };

        public Label Text { get; } = new ()
        {
            Style = TextStyle.LightDescription,
            HiddenIfEmpty = true,
        };

        protected override void Setup()
        {
            Title.Text = GetTitle();
            Text.Text = GetText();
        }

        public Func<MODEL, string> GetTitleDelegate
        {
            get => _getTitleDelegate;
            set
            {
                if (SetProperty(ref _getTitleDelegate, value))
                {
                    Title.Text = GetTitle();
                }
            }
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

        public string NullTitle
        {
            get => _nullTitle;
            set
            {
                if (SetProperty(ref _nullTitle, value))
                {
                    SetProperty(ref _nullTitle, value);
                    Title.Text = GetTitle();
                }
            }
        }

        protected virtual string GetDefaultTitle(MODEL value)
        {
            return value?.ToString();
        }

        protected virtual string GetDefaultText(MODEL value)
        {
            // Returns null by default, so without a text delegate the description stays empty.
            return null;
        }

        private string GetTitle()
        {
            return (_getTitleDelegate ?? GetDefaultTitle)?.Invoke(Model)
                ?? NullTitle;
        }

        private string GetText()
        {
            // Unlike GetTitle, a null result reaches the label unchanged. The delegate-or-default
            // pair is never null, because the method group always yields a delegate.
            return (_getTextDelegate ?? GetDefaultText)(Model);
        }
    }
}
