/*
 * Shows a model in one label whose text comes from a formatting delegate, defaulting to the
 * model's ToString. Setup and every changed delegate rewrite the label through FormatContent,
 * which subclasses may override.
 */
using System;


namespace Cyriren.Presentation.Elements
{
    public class SimpleItem<MODEL> : Item<MODEL>
    {
        private Func<MODEL, string> _formatContentDelegate;

        public SimpleItem(MODEL model)
            :
            this(model, default(Func<MODEL, string>))
        {}

        public SimpleItem(MODEL model, Func<MODEL, string> formatContentDelegate)
            :
            base(model)
        {
            // Assigning through the setter fills Content at once, and a null argument is replaced
            // with the static default.
            FormatContentDelegate = formatContentDelegate ?? DefaultFormatContent;

            Layout = Content;
        }

        public Label Content { get; } = new ();

        protected override void Setup()
        {
            Content.Text = FormatContent();
        }

        protected virtual string FormatContent()
        {
            // Also covers a delegate later set to null; a null model then gives null text.
            return (_formatContentDelegate ?? DefaultFormatContent)(Model);
        }

        public Func<MODEL, string> FormatContentDelegate
        {
            get => _formatContentDelegate;
            set
            {
                if (SetProperty(ref _formatContentDelegate, value)) {
                    Content.Text = FormatContent();
                }
            }
        }

        private static string DefaultFormatContent(MODEL value)
        {
            return value?.ToString();
        }
    }
}
