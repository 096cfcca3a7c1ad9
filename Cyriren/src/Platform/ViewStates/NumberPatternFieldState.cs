/*
 * View state for a numeric input with a format and mask, carrying its text value, label,
 * placeholder, attention display, throttle and debounce timings, length limit and pattern
 * settings. Equality compares the field values one by one and defers to the base state last.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ViewStates
{
    internal class NumberPatternFieldState : BaseViewState<NumberPatternFieldState>
    {
        /// <summary>
        /// Every instance that keeps the default ExpectedEventTypes shares this one array, so
        /// changing its elements through one instance changes them for all.
        /// </summary>
        private static readonly ViewStateEventType[] _defaultExpectedEventTypes = new[]
        {
            ViewStateEventType.Change,
            ViewStateEventType.Blur,
            ViewStateEventType.Focus,
            ViewStateEventType.KeyDown
        };

        public override ViewStateComponent Component => ViewStateComponent.NumberPatternField;

        public string Value { get; set; }

        public string? Placeholder { get; set; }

        public bool Autofocus { get; set; }

        public string? Label { get; set; }

        public bool Disabled { get; set; }

        public bool Attention { get; set; }

        public TextFieldAttentionPlacement AttentionPlacement { get; set; }

        public int? Throttle { get; set; }

        public int? Debounce { get; set; }

        public bool Ghost { get; set; }

        public string Prefix { get; set; }

        public int? MaxLength { get; set; }

        public string Format { get; set; }

        public string Mask { get; set; }

        public string PatternChar { get; set; }

        public ViewStateEventType[] ExpectedEventTypes { get; set; } = _defaultExpectedEventTypes;

        /// <summary>
        /// Nullable ints such as Throttle and MaxLength count as equal when both are null; strings
        /// use ordinal, case-sensitive comparison, and the base state is checked last.
        /// </summary>
        protected override bool Equals(NumberPatternFieldState other)
        {
            return
                string.Equals(Value, other.Value) &&
                string.Equals(Placeholder, other.Placeholder) &&
                Autofocus.Equals(other.Autofocus) &&
                string.Equals(Label, other.Label) &&
                Disabled.Equals(other.Disabled) &&
                Attention.Equals(other.Attention) &&
                AttentionPlacement.Equals(other.AttentionPlacement) &&
                Throttle.Equals(other.Throttle) &&
                Debounce.Equals(other.Debounce) &&
                Ghost == other.Ghost &&
                MaxLength.Equals(other.MaxLength) &&
                string.Equals(Format, other.Format) &&
                string.Equals(Mask, other.Mask) &&
                string.Equals(PatternChar, other.PatternChar) &&
                base.Equals(other);
        }
    }
}
