using System;

namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Represents an entry for evaluating a rating.
    /// </summary>
    public class Rating : Entry
    {
        string _text;
        string _hint;
        int? _value;
        int _maxValue = 5;

        /// <summary>
        /// Creates an entry for evaluating a rating.
        /// </summary>
        /// <param name="caption">The caption of the entry.</param>
        public Rating(string caption = null) : base(caption)
        {
            ValidationRules = new(this);
        }

        ValidationRulesList<Rating> ValidationRules { get; }
        internal override ValidationRulesList GetValidationRules() => ValidationRules;

        /// <summary>
        /// Text of the rating scale.
        /// </summary>
        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value, nameof(Text));
        }

        /// <summary>
        /// Hint of the rating scale.
        /// </summary>
        public string Hint
        {
            get => _hint;
            set => SetProperty(ref _hint, value, nameof(Hint));
        }

        /// <summary>
        /// Value of the rating evaluation.
        /// </summary>
        public int? Value
        {
            get => _value;

            set
            {
                // Zero or a negative value means "not rated" and is stored as null.
                if (value <= 0)
                    value = null;

                // Values above the maximum are clamped to MaxValue; for example, 8 with MaxValue 5
                // becomes 5.
                if (value > MaxValue)
                    value = MaxValue;

                SetProperty(ref _value, value, nameof(Value));
            }
        }

        /// <summary>
        /// The maximum value of evaluation.
        /// </summary>
        public int MaxValue
        {
            get => _maxValue;

            set
            {
                // Clamps the scale to 1..10. A Value already set above a lowered maximum is not
                // re-clamped here.
                if (value < 1)
                    value = 1;

                if (value > 10)
                    value = 10;

                SetProperty(ref _maxValue, value, nameof(MaxValue));
            }
        }

        public override string ToString() => $"[Rating: Value = {Value}";

        internal override object GetValue() => Value;

        /// <summary>
        /// Throws InvalidCastException if value is neither null nor an int.
        /// </summary>
        internal override void SetValue(object value) => Value = (int?)value;

        internal override bool IsValueEquals(object oldValue, object newValue) => ((int?)oldValue).Equals((int?)newValue);
    }
}
