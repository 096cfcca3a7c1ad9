using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Platform.Components;

/// <summary>
/// Validation message or prompt shown under a field, coloured by the validation result. Hidden
/// while there is no text to show or the element is hidden.
/// </summary>
internal class ValidationMessageComponent : BaseComponent, IHidableComponent
{
    private readonly Element _element;

    public ValidationMessageComponent(Element element) : this(GetViewId(element), element)
    {
    }

    public ValidationMessageComponent(ViewId viewId, Element element) : base(IdEncoders.ValidationMessage.Encode(viewId))
    {
        _element = element;
    }

    public bool Hidden => IsHiddenElement(_element) || GetMessage() == null;

    private MessageVariant? GetMessage()
    {
        // A failed action, an attachments editor's upload or an actions panel's button, is told in
        // place of the validation message.
        if (_element is AttachmentsEditorBase { ActionErrorMessage: { } error })
            return new MessageVariant { Text = error, Color = ColorVariant.Danger };
        if (_element is ActionsPanel panel && !string.IsNullOrEmpty(panel.ErrorMessage))
            return new MessageVariant { Text = panel.ErrorMessage, Color = ColorVariant.Danger };

        return (_element as IValidatable)?.GetMessageVariant();
    }

    protected override IViewState BuildViewState()
    {
        var message = GetMessage();

        return new TypographyState
        {
            Id = Id,
            Variant = TypographyVariant.Caption,
            ColorVariant = message == null ? null : GetColor(message.Color),
            Text = message?.Text
        };
    }

    private static TypographyColorVariant GetColor(ColorVariant color)
    {
        return color switch
        {
            ColorVariant.Danger => TypographyColorVariant.Danger,
            ColorVariant.Warning => TypographyColorVariant.Warning,
            ColorVariant.Success => TypographyColorVariant.Success,
            _ => TypographyColorVariant.Default
        };
    }
}
