using System;
using System.ComponentModel;

namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Поле ввода текста. Value is an alias for Text; both notify a change of Value.
    /// </summary>
    public class TextInput
        : Input
    {
        private bool _multiline;

        public TextInput(string caption = null)
            : base(caption)
        {
            ValidationRules = new ValidationRulesList<TextInput>(this);

            // Picks up Text changes made through the base class, which bypass the Text setter
            // here.
            PropertyChanged += OnTextPropertyChanged;
        }

        private void OnTextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Text))
                FirePropertyChanged(nameof(Value));
        }

        public ValidationRulesList<TextInput> ValidationRules { get; }

        internal override ValidationRulesList GetValidationRules()
        {
            return ValidationRules;
        }

        public new string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                base.Text = value;
            }
        }

        public new int MaxLength
        {
            get
            {
                return base.MaxLength;
            }

            set
            {
                base.MaxLength = value;
            }
        }

        /// <summary>
        /// Многострочный ввод. A multiline input also fills its grid column.
        /// </summary>
        public bool Multiline
        {
            get
            {
                return _multiline;
            }
            set
            {
                SetProperty(ref _multiline, value);
            }
        }

        public string Value
        {
            get
            {
                return Text;
            }
            set
            {
                Text = value;
            }
        }

        internal override object GetValue()
        {
            return Text;
        }

        internal override void SetValue(object value)
        {
            Text = value as string;
        }

        /// <summary>
        /// Ordinal so that values differing in case or culture count as changed.
        /// </summary>
        internal override bool IsValueEquals(object oldValue, object newValue)
        {
            return string.Equals((string)oldValue, (string)newValue, StringComparison.Ordinal);
        }
    }
}
