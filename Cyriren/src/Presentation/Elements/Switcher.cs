/*
 * A boolean on/off entry: On holds the state, Off is its inverse, Value exposes it as the entry
 * value, and Title is a public alias of the base caption. Each real change to On also raises Off
 * and Value, and a Caption change raises Title.
 */
using System.ComponentModel;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Represents toggle flag.
    /// </summary>
    public class Switcher : Entry, ISwitcher, IInteractive
    {
        bool _on;

        /// <summary>
        /// Creates an on-off element.
        /// </summary>
        public Switcher(string title) : base(title)
        {
            ValidationRules = new(this);
            PropertyChanged += OnPropertyChanged;
        }

        internal string Caption
        {
            get => base.Caption;
            set => base.Caption = value;
        }

        public string Title
        {
            get => base.Caption;
            set => base.Caption = value;
        }

        ValidationRulesList<Switcher> ValidationRules { get; }
        internal override ValidationRulesList GetValidationRules() => ValidationRules;

        public bool On
        {
            get => _on;
            set
            {
                // SetProperty returns true only when the value changed, so the extra notifications
                // fire once per real change.
                if (SetProperty(ref _on, value, nameof(On)))
                {
                    FirePropertyChanged(nameof(Off));
                    FirePropertyChanged(nameof(Value));
                }
            }
        }

        public bool Off
        {
            get => !_on;
            set => On = !value;
        }

        public new bool Value
        {
            get => (bool)base.Value;
            set => base.Value = value;
        }

        public override string ToString() => $"[{nameof(Switcher)}: " + (On ? $"{nameof(On)}" : $"{nameof(Off)}");

        internal override object GetValue() => On;

        /// <summary>
        /// Null means off; any other value that is not a bool makes the cast throw.
        /// </summary>
        internal sealed override void SetValue(object value) => On = value != null && (bool)value;

        internal override bool IsValueEquals(object oldValue, object newValue) => (bool)oldValue == (bool)newValue;

        /// <summary>
        /// A hit flips the state and raises the same notifications as setting On.
        /// </summary>
        void IInteractive.Hit() => On = !On;

        void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Caption))
                FirePropertyChanged(nameof(Title));
        }
    }
}
