/*
 * Renders a status icon element as a status-icon state that points at a nested Icon18 child
 * component. The parent supplies the palette color and the child supplies the glyph. Both read the
 * same StatusIcon and use the same hidden check. The child's id is the parent's view id passed
 * through the icon encoder, so both ids come from one element but still differ.
 */
using System;
using System.Collections.Generic;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;
using StatusIcon = Cyriren.Presentation.Elements.StatusIcon;

namespace Cyriren.Platform.Components;

internal class StatusIconComponent : BaseComponent, IHidableComponent
{
    private readonly StatusIcon _icon;
    private readonly IconComponent _iconComponent;

    public StatusIconComponent(StatusIcon icon) : base(GetViewId(icon))
    {
        _icon = icon;
        _iconComponent = new IconComponent(icon);
    }

    public bool Hidden => IsHiddenElement(_icon);

    protected override IViewState BuildViewState()
    {
        return new StatusIconState
        {
            Id = Id,
            Icon = _iconComponent.Id,
            ColorVariant = GetColorVariant()
        };
    }

    public override IEnumerable<BaseComponent> GetChildren()
    {
        yield return _iconComponent;
    }

    /// <summary>
    /// A None icon type yields no color, whatever Color holds. Otherwise each known StatusIconColor
    /// maps to the palette variant of the same name, and any other value maps to null.
    /// </summary>
    private PaletteColorVariant? GetColorVariant()
    {
        return _icon.Type switch
        {
            Presentation.Elements.IconType.None => null,
            _ => _icon.Color switch
                {
                    StatusIconColor.Success => PaletteColorVariant.Success,
                    StatusIconColor.Warning => PaletteColorVariant.Warning,
                    StatusIconColor.Danger => PaletteColorVariant.Danger,
                    StatusIconColor.Primary => PaletteColorVariant.Primary,
                    StatusIconColor.Secondary => PaletteColorVariant.Secondary,
                    StatusIconColor.Default => PaletteColorVariant.Default,
                    _ => null
                }
        };
    }

    /// <summary>
    /// Private nested component. It is built once in the parent constructor and returned as the
    /// parent's only child.
    /// </summary>
    private class IconComponent : BaseComponent, IHidableComponent
    {
        private StatusIcon _icon;

        public IconComponent(StatusIcon icon) : base(IdEncoders.Icon.Encode(GetViewId(icon)))
        {
            _icon = icon;
        }

        public bool Hidden => IsHiddenElement(_icon);

        protected override IViewState BuildViewState()
        {
            // For a None type the glyph is made transparent, which matches the parent's null
            // color; other types leave Color unset.
            return new Icon18State
            {
                Id = Id,
                Icon = _icon.Type.ConvertToIcon18Type(),
                Color = _icon.Type == Presentation.Elements.IconType.None ? Color.Transparent : null
            };
        }
    }
}
