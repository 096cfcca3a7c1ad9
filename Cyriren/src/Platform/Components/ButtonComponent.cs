/*
 * Maps a button element to either an icon button state or a text button state, translating its
 * style, attention indicator, disabled flag and busy flag. Buttons that have a LogonPage parent
 * are also decorated with a full-width style.
 */
using Cyriren.Platform;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;
using System;
using System.Collections.Generic;

namespace Cyriren.Platform.Components
{
  internal class ButtonComponent : BaseElementComponent<ButtonBase>
  {
    /// <summary>
    /// Styles in this set render solid; any other style renders outlined unless the element is a
    /// pushed PushButton.
    /// </summary>
    private static readonly HashSet<ButtonStyle> _filledStyles = [ButtonStyle.SuccessFilled
        , ButtonStyle.WarningFilled
        , ButtonStyle.DangerFilled
        , ButtonStyle.PrimaryFilled
        , ButtonStyle.SecondaryFilled
        , ButtonStyle.NeutralFilled];

    private readonly Style _style = new Style("width", "100%");

    public ButtonComponent(ButtonBase button) : base(button)
    {
      // The 100% width style is applied through Decorate only when a LogonPage parent is found.
      if (button.FindParent<LogonPage>() is not null)
      {
        Decorate(() => _style);
      }    
    }

    public override bool Hidden => base.Hidden;
    
    protected override IViewState BuildViewState()
    {
      // Any icon other than None makes this an icon button, and the element's Text is then not
      // used.
      bool isIcon = Element.Icon != Presentation.Elements.IconType.None;
      bool isDisabled = Element.IsVisibleAndDisabled();
      bool isAttention = Element.Attention != ButtonAttentionIndicator.None;
      // The variant is null when there is no attention, and placement is then null as well in both
      // state kinds.
      var attentionVariant = isAttention ? GetAttentionVariant() : null;
      
      if (isIcon)
      {
        return new IconButtonState
        {
          Id = Id,
          Icon = Element.Icon.ConvertToIcon18Type(),
          ColorVariant = GetColor(),
          Variant = GetVariant(),
          Disabled = isDisabled,
          Attention = isAttention,
          AttentionVariant = attentionVariant,
          AttentionPlacement = isAttention ? ButtonAttentionPlacement.TopRight : null,
          AttentionFallbackColor = null,
          Progress = Element.Busy
        };
      }
      else
      {
        return new ButtonState
        {
          Id = Id,
          Text = Element.Text,
          ColorVariant = GetColor(),
          Variant = GetVariant(),
          Disabled = isDisabled,
          Attention = isAttention,
          AttentionVariant = attentionVariant,
          AttentionPlacement = isAttention ? ButtonAttentionPlacement.TopRight : null,
          AttentionFallbackColor = null,
          Progress = Element.Busy
        };
      }
    }

    private ButtonAttentionVariant? GetAttentionVariant()
    {
      // Any indicator value outside the three handled ones throws NotSupportedException.
      return Element.Attention switch
      {
        ButtonAttentionIndicator.Attention => ButtonAttentionVariant.Accent,
        ButtonAttentionIndicator.Neutral => ButtonAttentionVariant.Default,
        ButtonAttentionIndicator.None => null,
        _ => throw new System.NotSupportedException()
      };
    }

    private ButtonVariant GetVariant()
    {
      bool isFilled = _filledStyles.Contains(Element.Style) ||
        Element is PushButton pushButton && pushButton.Pushed;
      return isFilled ? ButtonVariant.Solid : ButtonVariant.Outlined;
    }

    private PaletteColorVariant GetColor()
    {
      // Filled and outlined forms of a style share one palette color. Styles not listed, such as
      // NeutralFilled, fall back to Default.
      return Element.Style switch
      {
        ButtonStyle.Success or
        ButtonStyle.SuccessFilled => PaletteColorVariant.Success,
        ButtonStyle.Warning or
        ButtonStyle.WarningFilled => PaletteColorVariant.Warning,
        ButtonStyle.Danger or
        ButtonStyle.DangerFilled => PaletteColorVariant.Danger,
        ButtonStyle.Primary or
        ButtonStyle.PrimaryFilled => PaletteColorVariant.Primary,
        ButtonStyle.Secondary or
        ButtonStyle.SecondaryFilled => PaletteColorVariant.Secondary,
        _ => PaletteColorVariant.Default
      };
    }
  }
}
