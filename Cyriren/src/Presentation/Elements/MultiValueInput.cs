/*
 * Edits an array value through a vertical list of per-element inputs: one input per value, plus
 * one trailing blank input when the entry is editable and under its count limit. The non-generic
 * base owns the content box, the input collection and the settings, and the generic subclass holds
 * the typed T[] value. Data flows both ways: assigning Value calls SetupElements, which grows or
 * shrinks the inputs and fills them, while BuildValue reads the inputs back, drops blanks and
 * trailing defaults, and assigns Value. A _setup flag stops SetupElements from re-entering itself
 * while inputs are being updated.
 */
using Cyriren.Presentation.Elements.Internal;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Holds the state that does not depend on the element type, so the generic subclass only adds
    /// the typed value and the sync logic.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class MultiValueInput : Entry, IActive
    {
        private bool _active;
        private int _valuesCountLimit;
        private Func<Entry> _buildInputDelegate;
        private bool _allowMiddleNullValues;

        /// <summary>
        /// The content box is parented to this entry and given a vertical stack, and its Layout
        /// change is forwarded so that listeners on this entry see it too.
        /// </summary>
        internal MultiValueInput(string caption)
            : base(caption)
        {
            Content.Parent = this;
            Content.Layout = new VerticalStack();
            Content.PropertyChanged += OnContentPropertyChanged;
        }

        public bool Active
        {
            get => _active;

            set
            {
                if (_active == value)
                    return;

                _active = value;
                FirePropertyChanged(nameof(Active));
            }
        }

        public int ValuesCountLimit
        {
            get => _valuesCountLimit;

            set
            {
                if (_valuesCountLimit == value)
                    return;

                _valuesCountLimit = value;
                FirePropertyChanged(nameof(ValuesCountLimit));
            }
        }

        /// <summary>
        /// The cast holds only while Content.Layout is still a VerticalStack.
        /// </summary>
        internal VerticalStack Layout => (VerticalStack)Content.Layout;

        private void OnContentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Layout))
                FirePropertyChanged(nameof(Layout));
        }

        /// <summary>
        /// Factory for each per-element input; while it is null, SetupElements creates, removes and
        /// fills no inputs.
        /// </summary>
        public Func<Entry> BuildInputDelegate
        {
            get => _buildInputDelegate;

            set
            {
                if (_buildInputDelegate == value)
                    return;

                _buildInputDelegate = value;
                FirePropertyChanged(nameof(BuildInputDelegate));
            }
        }

        /// <summary>
        /// When false, BuildValue skips default-valued inputs unless the input reports itself
        /// active, so gaps collapse; when true they are kept in place.
        /// </summary>
        public bool AllowMiddleNullValues
        {
            get => _allowMiddleNullValues;

            set
            {
                if (_allowMiddleNullValues == value)
                    return;

                _allowMiddleNullValues = value;
                FirePropertyChanged(nameof(AllowMiddleNullValues));
            }
        }

        internal sealed override bool IsContainer => true;

        internal Box Content { get; } = new Box();

        /// <summary>
        /// Inputs in value order: index i shows Value[i], and any entry past Value.Length is blank.
        /// </summary>
        internal ObservableCollection<Entry> Inputs { get; } = new ObservableCollection<Entry>();

        internal abstract void BuildValue();

        internal abstract void SetupElements();
    }

    public class MultiValueInput<T>
        : MultiValueInput
    {
        private T[] _value;
        private bool _setup;

        public MultiValueInput(string caption)
            : base(caption)
        {
            ValidationRules = new ValidationRulesList<MultiValueInput<T>>(this);
        }

        public ValidationRulesList<MultiValueInput<T>> ValidationRules { get; }

        internal override ValidationRulesList GetValidationRules()
        {
            return ValidationRules;
        }

        /// <summary>
        /// Wraps the same list on each read, so callers see later changes but cannot add or remove
        /// inputs.
        /// </summary>
        public new IReadOnlyCollection<Entry> Inputs => new ReadOnlyCollection<Entry>(base.Inputs);

        public T[] Value
        {
            get => _value;

            set
            {
                // An array whose elements are all null is stored as null, so [null, null] becomes
                // null; an empty array is kept as it is.
                if (value != null && value.Length != 0)
                {
                    var allNull = true;

                    foreach (var element in value)
                    {
                        if (element != null)
                        {
                            allNull = false;
                            break;
                        }
                    }

                    if (allNull)
                        value = null;
                }

                if (IsEquals(_value, value))
                    return;

                _value = value;
                FirePropertyChanged(nameof(Value));
                // Rebuilds the inputs to match the new value; this runs only when the value
                // actually changed.
                SetupElements();
            }
        }

        /// <summary>
        /// Null-safe comparison: two nulls are equal, null against an array is not, and otherwise
        /// elements are compared with the default equality for T.
        /// </summary>
        static private bool IsEquals(T[] x, T[] y)
        {
            if (x == null && y == null)
                return true;

            if (x == null || y == null)
                return false;

            if (x == y)
                return true;

            return x.SequenceEqual(y);
        }

        internal override bool IsValueEquals(object oldValue, object newValue)
        {
            return IsEquals((T[])oldValue, (T[])newValue);
        }

        /// <summary>
        /// Reads each input in order. Take inputs [a, default, b, default]: with
        /// AllowMiddleNullValues false, both defaults are skipped unless active, giving [a, b];
        /// with it true, all four are kept and the trailing trim leaves [a, default, b].
        /// </summary>
        internal override void BuildValue()
        {
            List<T> inputsBuildedValues = new List<T>();

            foreach (var input in Inputs)
            {
                var value = (T)input.GetValue();

                if (!AllowMiddleNullValues)
                {
                    if (ValueEquator<T>.IsEquals(value, default(T)))
                    {
                        if (input is IActive && ((input as IActive).Active))
                        {
                        }
                        else
                        {
                            continue;
                        }
                    }
                }

                inputsBuildedValues.Add(value);
            }

            // Removes default values from the end until a non-default one is found, so the blank
            // last input never adds an element.
            for (int i = inputsBuildedValues.Count - 1; i >= 0; i--)
            {
                if (!ValueEquator<T>.IsEquals(inputsBuildedValues[i], default(T)))
                    break;

                inputsBuildedValues.RemoveAt(i);
            }

            Value = inputsBuildedValues.ToArray();
        }

        internal override void SetupElements()
        {
            // Guards against nested calls while inputs are being rebuilt and filled; the finally
            // block clears the flag even on an exception.
            if (_setup)
                return;

            _setup = true;

            try
            {
                if (BuildInputDelegate == null)
                    return;

                T[] setuppedValue = Value;

                if (setuppedValue == null)
                {
                    setuppedValue = new T[0];
                }

                // One extra blank input is offered only when the entry is editable and, with a
                // positive limit, only while fewer values than the limit exist. Example: limit 3
                // with 2 values gives 3 inputs, and 3 values gives exactly 3 inputs with no blank
                // one.
                bool emptyInputEnabled = (!Readonly);

                if (ValuesCountLimit > 0)
                {
                    if (setuppedValue.Length >= ValuesCountLimit)
                    {
                        emptyInputEnabled = false;
                    }
                }

                // Grow branch: new inputs are appended until the target count is reached, and only
                // the first Value.Length of them are filled.
                if (base.Inputs.Count < setuppedValue.Length + (emptyInputEnabled ? 1 : 0))
                {
                    while (base.Inputs.Count < setuppedValue.Length + (emptyInputEnabled ? 1 : 0))
                    {
                        Entry input = BuildInputDelegate();
                        base.Inputs.Add(input);
                    }

                    for (int i = 0; i < setuppedValue.Length; i++)
                    {
                        base.Inputs[i].SetValue(setuppedValue[i]);
                    }
                }
                else
                {
                    // Shrink-or-equal branch: surplus inputs are always removed at index
                    // Value.Length, just past the values, and the loop notes whether any removed
                    // input was active.
                    bool hasActiveElement = false;

                    while (base.Inputs.Count > setuppedValue.Length + (emptyInputEnabled ? 1 : 0))
                    {
                        if (base.Inputs[setuppedValue.Length] is IActive && (base.Inputs[setuppedValue.Length] as IActive).Active)
                            hasActiveElement = true;

                        base.Inputs.RemoveAt(setuppedValue.Length);
                    }

                    for (int i = 0; i < setuppedValue.Length; i++)
                    {
                        base.Inputs[i].SetValue(setuppedValue[i]);
                    }

                    // Inputs past the values, at most the one blank entry, are cleared.
                    for (int i = setuppedValue.Length; i < base.Inputs.Count; i++)
                    {
                        base.Inputs[i].SetValue(null);
                    }

                    // If an active input was removed, activity passes to the last remaining input,
                    // provided it implements IActive.
                    if (hasActiveElement)
                    {
                        IActive lastActive = base.Inputs.LastOrDefault() as IActive;

                        if (lastActive != null)
                            lastActive.Active = true;
                    }
                }
            }
            finally
            {
                _setup = false;
            }
        }

        internal override object GetValue()
        {
            return Value;
        }

        /// <summary>
        /// Accepts a T[] or any IEnumerable&lt;T&gt;. A T[] passes both checks, and the second
        /// assignment is skipped by the equality test. Anything else, including null, leaves Value
        /// unchanged.
        /// </summary>
        internal override void SetValue(object value)
        {
            if (value is T[])
                Value = value as T[];

            if (value is IEnumerable<T>)
                Value = (value as IEnumerable<T>).ToArray();
        }
    }
}
