/*
 * Carries a phone field's raw and formatted text in a change event, and ToString yields the raw
 * value.
 */
namespace Cyriren.Platform.ViewStates {
    struct PhoneFieldChangedEventData {
        public string Value { get; set; }

        public string FormattedValue { get; set; }

        public override string ToString() {
            return Value;
        }
    }
}
