using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// The text field of an input; the caption goes out as the field label.
/// </summary>
internal class TextFieldComponent : BaseElementComponent<Input>
{
    public TextFieldComponent(Input input) : base(input)
    {
    }

    protected override IViewState BuildViewState()
    {
        // A multiline text input gets its own client component with the same fields.
        if (Element is TextInput { Multiline: true })
        {
            return new MultilineTextFieldState
            {
                Id = Id,
                Value = GetValue(),
                Label = Element.Caption,
                Placeholder = Element.Placeholder,
                Disabled = Element.IsVisibleAndDisabled(),
                Readonly = Element.Readonly,
                Attention = !Element.ValidationState.IsValid,
                TestRegExp = Element.TestRegExp,
                MaxLength = GetMaxLength(),
                Autofocus = Element.Active
            };
        }

        return new TextFieldState
        {
            Id = Id,
            Value = GetValue(),
            Label = Element.Caption,
            Placeholder = Element.Placeholder,
            Disabled = Element.IsVisibleAndDisabled(),
            Readonly = Element.Readonly,
            Attention = !Element.ValidationState.IsValid,
            TestRegExp = Element.TestRegExp,
            MaxLength = GetMaxLength(),
            Autofocus = Element.Active,
            Type = Element is PasswordInput ? TextFieldType.Password : TextFieldType.Text
        };
    }

    /// <summary>
    /// While the user is typing the raw text is sent back unchanged; otherwise the display text.
    /// </summary>
    private string GetValue() => Element.Active ? Element.Text : Element.DisplayText;

    /// <summary>
    /// MaxLength 0 means no limit and goes out as null.
    /// </summary>
    private int? GetMaxLength() => Element.MaxLength > 0 ? Element.MaxLength : null;
}
