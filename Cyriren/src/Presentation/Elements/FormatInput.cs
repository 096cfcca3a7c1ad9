/*
 * Abstract text input whose Text setter normalizes the value through AlignValue, returns early if
 * it equals the stored text ordinally, and otherwise computes FormattedText with GetFormattedText
 * before storing the text. Start appends a format rule that reports an error when text is present
 * but no formatted text could be produced. Value mirrors Text, and each Text change is re-raised
 * as a Value change.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

public abstract class FormatInput: Input {

    public string InvalidFormatMessage { get; set; } = "Значение не соответствует формату";
    private string _formattedText;

    internal override void Start() {
        base.Start();
        // The rule reads the input it is given, but takes this instance's InvalidFormatMessage at
        // validation time; empty text is skipped, not judged.
        GetValidationRules().Add(new ValidationRule(x => {
            FormatInput input = (FormatInput)x;
            if (string.IsNullOrEmpty(input.Text)) {
                return ValidationResult.Skip;
            }
            if (string.IsNullOrEmpty(input.FormattedText)) {
                return ValidationResult.Error(InvalidFormatMessage);
            }
            return ValidationResult.Valid;
        }));
    }
    
    internal FormatInput(string caption = null): base(caption) {
        PropertyChanged += OnTextPropertyChanged;
    }
    
    public new string Text {
        get {
            return base.Text;
        }
        set {
            // The comparison uses the aligned value, so input that aligns to the stored text
            // changes nothing, not even FormattedText.
            string aligned = AlignValue(value);
            if (string.Equals(base.Text, aligned, StringComparison.Ordinal)) {
                return;
            }
            // FormattedText is set before base.Text, so listeners of the Text change already see
            // the matching formatted value.
            FormattedText = GetFormattedText(aligned);
            base.Text = aligned;
        }
    }

    internal virtual string AlignValue(string value) {
        return value;
    }

    internal virtual string GetFormattedText(string value) {
        return value;
    }

    public string FormattedText {
        get {
            return _formattedText;
        }
        set {
            SetProperty(ref _formattedText, value);
        }
    }

    public string Value {
        get {
            return Text;
        }
        set {
            Text = value;
        }
    }

    public new Func<string, string> DisplayTextDelegate {
        get {
            return base.DisplayTextDelegate;
        }
        set {
            base.DisplayTextDelegate = value;
        }
    }

    private string _maskSymbol;
    internal string MaskSymbol {
        get {
            // An unset mask symbol reads as "*".
            return _maskSymbol ?? "*";
        }
        set {
            SetProperty(ref _maskSymbol, value);
        }
    }

    private string _prefix;
    internal virtual string Prefix {
        get {
            return _prefix;
        }
        set {
            SetProperty(ref _prefix, value);
        }
    }

    private string _editMask;
    internal virtual string EditMask {
        get {
            return _editMask;
        }
        set {
            SetProperty(ref _editMask, value);
        }
    }

    internal override object GetValue() {
        return Text;
    }

    internal override void SetValue(object value) {
        // Non-string values become null through the as cast, so Text is cleared.
        Text = value as string;
    }

    internal override bool IsValueEquals(object oldValue, object newValue) {
        // Both casts assume string or null; the ordinal comparison treats "a" and "A" as
        // different, which counts as a modification.
        return string.Equals((string)oldValue, (string)newValue, StringComparison.Ordinal);
    }

    private void OnTextPropertyChanged(object sender, PropertyChangedEventArgs e) {
        // Value only forwards Text, so a Text change is raised again under Value for bindings to
        // Value.
        if (e.PropertyName == nameof(Text)) {
            FirePropertyChanged(nameof(Value));
        }
    }
}
