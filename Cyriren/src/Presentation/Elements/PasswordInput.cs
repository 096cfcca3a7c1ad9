/*
 * Text input whose value is the text itself: Value reads and writes Text, and each Text change is
 * reported as a Value change as well. The hidden Text setter raises Value after writing the base
 * text, and the constructor's handler does the same for any Text change announced on
 * PropertyChanged.
 */
using System;
using System.ComponentModel;

namespace Cyriren.Presentation.Elements
{
    public class PasswordInput
        : Input
    {
        public PasswordInput(string caption = null)
            : base(caption)
        {
            ValidationRules = new ValidationRulesList<PasswordInput>(this);

            PropertyChanged += OnTextPropertyChanged;
        }

        private void OnTextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Text))
                FirePropertyChanged(nameof(Value));
        }

        public ValidationRulesList<PasswordInput> ValidationRules { get; }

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
                // The same text skips both the write and the notification.
                if (base.Text == value)
                    return;

                base.Text = value;
                FirePropertyChanged(nameof(Value));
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
            // Any value that is not a string becomes null.
            Text = value as string;
        }

        internal override bool IsValueEquals(object oldValue, object newValue)
        {
            // The comparison is ordinal and case-sensitive, so "abc" and "ABC" count as different.
            return string.Equals((string)oldValue, (string)newValue, StringComparison.Ordinal);
        }
    }
}
