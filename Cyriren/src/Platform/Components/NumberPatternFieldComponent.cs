using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// Number field with a mask; # in the mask stands for one digit.
/// </summary>
internal class NumberPatternFieldComponent : BaseElementComponent<MaskedNumberInput>
{
    public NumberPatternFieldComponent(MaskedNumberInput input) : base(input)
    {
    }

    protected override IViewState BuildViewState()
    {
        return new NumberPatternFieldState
        {
            Id = Id,
            Value = Element.Text,
            Label = Element.Caption,
            Placeholder = Element.Placeholder,
            Disabled = Element.IsVisibleAndDisabled(),
            Attention = !Element.ValidationState.IsValid,
            Autofocus = Element.Active,
            Prefix = Element.Prefix,
            Mask = Element.Mask,
            PatternChar = "#",
            Format = Element.FormattedText
        };
    }
}
