using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// Phone field: the client fills the edit mask after the fixed prefix and sends back the
/// formatted text.
/// </summary>
internal class PhoneFieldComponent : BaseElementComponent<PhoneInput>
{
    public PhoneFieldComponent(PhoneInput input) : base(input)
    {
    }

    protected override IViewState BuildViewState()
    {
        return new PhoneFieldState
        {
            Id = Id,
            Value = Element.Text,
            Label = Element.Caption,
            Placeholder = Element.Placeholder,
            Disabled = Element.IsVisibleAndDisabled(),
            Attention = !Element.ValidationState.IsValid,
            Autofocus = Element.Active,
            Prefix = Element.Prefix,
            Mask = Element.EditMask,
            PatternChar = "#",
            Format = Element.FormattedText
        };
    }
}
