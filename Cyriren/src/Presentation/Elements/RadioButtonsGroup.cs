/*
 * A single-choice entry whose value must be one of its Items. The untyped group stores the chosen
 * object and clears it to null whenever it is missing from Items, including after Items is
 * replaced. The generic subclass adds typed views over the same storage: its Items and Value cast
 * to and from MODEL, its SetValue drops values of other types before the membership check, and its
 * typed text and description delegates are wrapped into the untyped ones.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements
{
    public class RadioButtonsGroup : Entry, ICaption
    {
        internal sealed override bool IsContainer => true;

        internal BatchObservableCollection<RadioButton> RadioButtons { get; } = [];

        RadioButtonsGroupDirection _direction;
        RadioButtonsGroupColor _color;
        IReadOnlyList<object> _items = [];
        System.Func<object, string> _getValueTextDelegate;
        System.Func<object, string> _getValueDescriptionDelegate;
        object _value;

        public RadioButtonsGroup(string caption = null) : base(caption)
        {
            // The radio buttons are tracked as the children of this container.
            AttachChildrenCollection(RadioButtons);
            ValidationRules = new(this);
        }

        public IReadOnlyList<object> Items
        {
            get => _items;
            set
            {
                // Null is stored as an empty list, so Items is never null.
                value ??= [];

                if (_items.SequenceEqual(value))
                    return;

                _items = value;
                FirePropertyChanged(nameof(Items));
                // Re-applies the current value against the new list, so a selection no longer
                // present in Items is cleared to null.
                SetValue(Value);
            }
        }

        public RadioButtonsGroupDirection Direction
        {
            get => _direction;
            set => SetProperty(ref _direction, value, nameof(Direction));
        }

        public RadioButtonsGroupColor Color
        {
            get => _color;
            set => SetProperty(ref _color, value, nameof(Color));
        }

        public System.Func<object, string> GetValueTextDelegate
        {
            get => _getValueTextDelegate;
            set => SetProperty(ref _getValueTextDelegate, value, nameof(GetValueTextDelegate));
        }

        public System.Func<object, string> GetValueDescriptionDelegate
        {
            get => _getValueDescriptionDelegate;
            set => SetProperty(ref _getValueDescriptionDelegate, value, nameof(GetValueDescriptionDelegate));
        }

        public new string Prompting
        {
            get => base.Prompting;
            set => base.Prompting = value;
        }

        public new object Value
        {
            get => base.Value;
            set => base.Value = value;
        }

        internal override void SetValue(object value)
        {
            // Example: with Items [A, B], setting C stores null; a change notification fires only
            // when the stored value actually differs.
            if (value is not null && !Items.Contains(value))
                value = null;

            if (Equals(_value, value))
                return;

            _value = value;
            FirePropertyChanged(nameof(Value));
        }

        internal override object GetValue() => _value;

        public ValidationRulesList<RadioButtonsGroup> ValidationRules { get; }

        internal override ValidationRulesList GetValidationRules() => ValidationRules;
    }

    public class RadioButtonsGroup<MODEL> : RadioButtonsGroup
    {
        public RadioButtonsGroup(string caption = null) : base(caption)
        {
            // Fills this class's own ValidationRules property, which its GetValidationRules
            // returns in place of the base list.
            ValidationRules = new(this);
        }

        public new IReadOnlyList<MODEL> Items
        {
            // Builds a new immutable list on each read; every item must be a MODEL or the cast
            // throws.
            get => base.Items.Select(x => (MODEL)x).ToImmutableList();
            // A null list reaches the base setter and is stored as empty.
            set => base.Items = (IReadOnlyList<object>)value;
        }

        public new MODEL Value
        {
            // An empty selection reads as default(MODEL).
            get => base.Value is not null ? (MODEL)base.Value : default;
            set => base.Value = value;
        }

        internal override void SetValue(object value)
        {
            // Values of another type become null before the base checks membership in Items.
            if (value is not null && value is not MODEL)
                value = null;

            base.SetValue(value);
        }

        System.Func<MODEL, string> _getValueTextDelegate;
        public new System.Func<MODEL, string> GetValueTextDelegate
        {
            get => _getValueTextDelegate;
            set
            {
                if (_getValueTextDelegate == value)
                    return;

                _getValueTextDelegate = value;
                // The wrapper reads the field at call time and casts the untyped item back to
                // MODEL; setting null also clears the base delegate.
                base.GetValueTextDelegate = value is null ? null : x => _getValueTextDelegate((MODEL)x);
            }
        }

        System.Func<MODEL, string> _getValueDescriptionDelegate;
        public new System.Func<MODEL, string> GetValueDescriptionDelegate
        {
            get => _getValueDescriptionDelegate;
            set
            {
                if (_getValueDescriptionDelegate == value)
                    return;

                _getValueDescriptionDelegate = value;
                base.GetValueDescriptionDelegate = value is null ? null : x => _getValueDescriptionDelegate((MODEL)x);
            }
        }

        public ValidationRulesList<RadioButtonsGroup<MODEL>> ValidationRules { get; }

        internal override ValidationRulesList GetValidationRules() => ValidationRules;
    }
}
