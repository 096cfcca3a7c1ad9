/*
 * A rich-text entry whose content is held only as an HTML string: Value, IInput.Text and the
 * entry's GetValue and SetValue all read and write Html, and every Html change is also announced
 * as a Value change.
 */
using System.ComponentModel;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Represents an element for editing rich text.
    /// </summary>
    public class RichTextEditor : Entry, IInput, IInputElementInteraction
    {
        bool _active;
        string _html;

        /// <summary>
        /// Creates an element for editing rich text.
        /// </summary>
        /// <param name="caption">The caption of the editor.</param>
        public RichTextEditor(string caption = null) : base(caption)
        {
            ValidationRules = new(this);
            // Listening to its own PropertyChanged is what keeps Value notifications in step with
            // Html.
            PropertyChanged += OnTextPropertyChanged;
        }

        public bool Active
        {
            get => _active;
            set => SetProperty(ref _active, value, nameof(Active));
        }

        public ValidationRulesList<RichTextEditor> ValidationRules { get; }

        internal override ValidationRulesList GetValidationRules() => ValidationRules;

        public string Html
        {
            get => _html;
            set => SetProperty(ref _html, value, nameof(Html));
        }

        /// <summary>
        /// Hides the base Value with a string view over Html.
        /// </summary>
        public new string Value
        {
            get => Html;
            set => Html = value;
        }

        internal override object GetValue() => Html;

        internal override void SetValue(object value)
        {
            // Anything that is not a string, null included, clears the HTML.
            Html = value as string;
        }

        /// <summary>
        /// Compares case-sensitively by ordinal; both values must be strings or null, otherwise the
        /// cast throws.
        /// </summary>
        internal override bool IsValueEquals(object oldValue, object newValue) => string.Equals((string)oldValue, (string)newValue, System.StringComparison.Ordinal);

        string IInput.Text
        {
            get => Html;
            set => Html = value;
        }

        internal System.Action MoveNextInputDelegate { get; set; }

        /// <summary>
        /// Does nothing while no MoveNextInputDelegate is set.
        /// </summary>
        void IInputElementInteraction.MoveNextInput() => MoveNextInputDelegate?.Invoke();

        private void OnTextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Html))
                FirePropertyChanged(nameof(Value));
        }
    }
}
