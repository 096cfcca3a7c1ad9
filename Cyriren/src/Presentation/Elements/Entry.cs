/*
 * Abstract base for entry controls that holds caption, prompting, readonly and validation state,
 * and tracks whether the value changed during an edit. Subclasses supply the value accessors and
 * the validation rules list. Validate runs those rules and stores one combined result in
 * ValidationState. BeginUpdate snapshots the current value once, and EndUpdate compares the
 * current value against that snapshot to set Modified, so BeginUpdate is expected to run before
 * EndUpdate.
 */
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

public abstract class Entry: Control, IEntry, ICaption, IValidatable {
    
    private string _caption;
    private string _prompting;
    private bool _readonly;
    private ValidationResult _validationState;
    private InvalidVisualState _invalidVisualState;
    private ValidationMode _validationMode;
    
    private bool _modified;
    /// <summary>
    /// Guards BeginUpdate so only the first call captures the baseline; repeated calls keep the
    /// original snapshot.
    /// </summary>
    private bool _initialValueCollected;
    private object _initialValue;

    internal abstract ValidationRulesList GetValidationRules();
    internal abstract object GetValue();
    internal abstract void SetValue(object value);

    internal Entry(string caption) {
        _caption = caption;
    }

    public string Caption {
        get {
            return _caption;
        }
        set {
            SetProperty(ref _caption, value);
        }
    }

    internal string Prompting {
        get {
            return _prompting;
        }
        set {
            SetProperty(ref _prompting, value);
        }
    }
    
    string IEntry.Prompting {
        get {
            return _prompting;
        }
    }

    public bool Readonly {
        get {
            return _readonly;
        }
        set {
            SetProperty(ref _readonly, value);
        }
    }

    internal object Value {
        get {
            return GetValue();
        }
        set {
            SetValue(value);
        }
    }

    public ValidationResult ValidationState {
        get {
            // An unset state reads as Valid, so callers never get null here.
            return _validationState ?? ValidationResult.Valid;
        }
        internal set {
            SetProperty(ref _validationState, value);
        }
    }

    internal InvalidVisualState InvalidVisualState {
        get {
            return _invalidVisualState;
        }
        set {
            SetProperty(ref _invalidVisualState, value);
        }
    }
    
    InvalidVisualState IValidatable.InvalidVisualState {
        get {
            return InvalidVisualState;
        }
    }

    public ValidationMode ValidationMode {
        get {
            return _validationMode;
        }
        set {
            SetProperty(ref _validationMode, value);
        }
    }

    internal bool Modified {
        get {
            return _modified;
        }
        private set {
            SetProperty(ref _modified, value);
        }
    }

    /// <summary>
    /// Plain object.Equals by default; FormatInput overrides it with an ordinal string comparison.
    /// </summary>
    internal virtual bool IsValueEquals(object oldValue, object newValue) {
        return Equals(oldValue, newValue);
    }
    
    public void Validate() {
        Validate(InvalidVisualState.Instruction);
    }

    /// <summary>
    /// An invalid rule result wins and stops the loop. Otherwise a warning, once held, is kept
    /// against every later non-invalid result, and a non-warning result replaces the current one
    /// only if the current one is not prompting. For example, rules giving Warning then Prompting
    /// end as Warning, and null rule results are ignored.
    /// </summary>
    internal void Validate(InvalidVisualState invalidVisualState) {
        ValidationResult result = ValidationResult.Valid;
        // Only the first non-default visual state is stored; later calls with another state leave
        // it unchanged.
        if (InvalidVisualState == default) {
            InvalidVisualState = invalidVisualState;
        }
        IEnumerable<ValidationRule> rules = GetValidationRules();
        // A null rules list counts as empty, leaving the result Valid.
        foreach (ValidationRule rule in rules ?? Enumerable.Empty<ValidationRule>()) {
            ValidationResult ruleResult = rule.Validate(this);
            if (ruleResult != null) {
                if (!ruleResult.IsValid) {
                    result = ruleResult;
                    break;
                }
                if (!result.IsWarning) {
                    if (ruleResult.IsWarning) {
                        result = ruleResult;
                    }
                    else if (!result.IsPrompting) {
                        result = ruleResult;
                    }
                }
            }
        }
        ValidationState = result;
    }
    
    object IEntry.GetValue() {
        return GetValue();
    }

    void IEntry.SetValue(object value) {
        SetValue(value);
    }

    /// <summary>
    /// Repeated BeginUpdate calls are no-ops, so nested updates compare against the value from the
    /// outermost start.
    /// </summary>
    void IEntry.BeginUpdate() {
        if (_initialValueCollected) {
            return;
        }
        _initialValueCollected = true;
        _initialValue = GetValue();
    }
    /// <summary>
    /// Without a prior BeginUpdate, _initialValue is still null, so Modified reflects whether the
    /// current value differs from null.
    /// </summary>
    void IEntry.EndUpdate() {
        object currentValue = GetValue();
        Modified = !IsValueEquals(_initialValue, currentValue);
    }

    bool IEntry.Modified {
        get {
            return Modified;
        }
    }
}
