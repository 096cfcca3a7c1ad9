/*
 * Derives the message shown for a validatable element. The text prefers the validation message
 * over an entry's prompting text, and the colour comes from the validation state.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Platform.Components;

internal static class ValidatableExtensions
{
    public static MessageVariant? GetMessageVariant(this IValidatable element)
    {
        //приоритет у валидатора значения
        string? messageText = GetMessageText(element);

        if (messageText.IsNullOrWhiteSpace())
        {
            return null;
        }

        return new MessageVariant()
        {
            Text = messageText,
            Color = GetMessageColor(element)
        };
    }

    private static string? GetMessageText(IValidatable element)
    {
        if (!string.IsNullOrEmpty(element.ValidationState.Message))
        {
            return element.ValidationState.Message;
        }
        if (element is Entry textBox)
        {
            return textBox.Prompting;
        }

        return null;
    }

    private static ColorVariant GetMessageColor(IValidatable element)
    {
        // Prompting text from an Entry comes with no validation message, so it gets Default.
        // Otherwise Warning takes precedence over Prompting, which takes precedence over Invalid,
        // and a message with none of these flags is shown as Success.
        if (string.IsNullOrEmpty(element.ValidationState.Message))
        {
            return ColorVariant.Default;
        }

        if (element.ValidationState.IsWarning)
        {
            return ColorVariant.Warning;
        }

        if (element.ValidationState.IsPrompting)
        {
            return ColorVariant.Default;
        }

        if (element.ValidationState.IsInvalid)
        {
            return ColorVariant.Danger;
        }

        return ColorVariant.Success;
    }
}
