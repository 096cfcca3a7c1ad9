/*
 * Maps a text style to two view-state values: a typography variant, which sets the size role, and
 * a colour variant, which sets the tone.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

internal static class TextStyleExtensions
{
    public static TypographyVariant ConvertToViewStateTypographyVariant(this TextStyle self)
    {
        // Both caption styles become Label and HeavyBody becomes Headline. The Success, Danger and
        // Warning styles keep the Body or Description size their name carries, and any unlisted
        // value falls back to Body.
        return self switch
        {
            TextStyle.Caption => TypographyVariant.Label,
            TextStyle.LightCaption => TypographyVariant.Label,
            TextStyle.HeavyBody => TypographyVariant.Headline,
            TextStyle.Body => TypographyVariant.Body,
            TextStyle.LightBody => TypographyVariant.Body,
            TextStyle.Description => TypographyVariant.Description,
            TextStyle.LightDescription => TypographyVariant.Description,
            TextStyle.SuccessBody => TypographyVariant.Body,
            TextStyle.DangerBody => TypographyVariant.Body,
            TextStyle.WarningBody => TypographyVariant.Body,
            TextStyle.SuccessDescription => TypographyVariant.Description,
            TextStyle.WarningDescription => TypographyVariant.Description,
            TextStyle.DangerDescription => TypographyVariant.Description,
            _ => TypographyVariant.Body
        };
    }

    public static TypographyColorVariant? ConvertToViewStateTypographyColorVariant(this TextStyle self)
    {
        // Light styles use Secondary, plain ones Primary, and Success, Danger and Warning styles
        // their matching colour. For example, DangerDescription gives Description text in Danger.
        // An unlisted style gets Default, so this switch never returns null.
        return self switch
        {
            TextStyle.Caption => TypographyColorVariant.Primary,
            TextStyle.LightCaption => TypographyColorVariant.Secondary,
            TextStyle.HeavyBody => TypographyColorVariant.Primary,
            TextStyle.Body => TypographyColorVariant.Primary,
            TextStyle.LightBody => TypographyColorVariant.Secondary,
            TextStyle.Description => TypographyColorVariant.Primary,
            TextStyle.LightDescription => TypographyColorVariant.Secondary,
            TextStyle.SuccessBody => TypographyColorVariant.Success,
            TextStyle.DangerBody => TypographyColorVariant.Danger,
            TextStyle.WarningBody => TypographyColorVariant.Warning,
            TextStyle.SuccessDescription => TypographyColorVariant.Success,
            TextStyle.WarningDescription => TypographyColorVariant.Warning,
            TextStyle.DangerDescription => TypographyColorVariant.Danger,
            _ => TypographyColorVariant.Default
        };
    }
}
