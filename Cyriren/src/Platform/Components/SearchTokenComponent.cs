/*
 * Maps one search token to an active, solid tag with a cross action icon. An inverse token is
 * drawn in the danger color and adds a not-equal status icon; other tokens use the default color.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

internal class SearchTokenComponent : BaseComponent
{
    private readonly Token _token;

    public SearchTokenComponent(Token token) : base(GetViewId(token))
    {
        _token = token;
    }

    protected override IViewState BuildViewState()
    {
        // The inverse branch differs only in color variant and the extra status icon. Text,
        // variant and action icon match the default branch, so change both branches together.
        if (_token.Inverse)
        {
            return new TagState
            {
                Id = Id,
                Active = true,
                Text = _token.Text,
                Variant = TagVariant.Solid,
                ColorVariant = PaletteColorVariant.Danger,
                StatusIcon = Icon12Type.NotEqual,
                ActionIcon = Icon12Type.Cross
            };
        }

        return new TagState
        {
            Id = Id,
            Active = true,
            Text = _token.Text,
            Variant = TagVariant.Solid,
            ColorVariant = PaletteColorVariant.Default,
            ActionIcon = Icon12Type.Cross
        };
    }
}
