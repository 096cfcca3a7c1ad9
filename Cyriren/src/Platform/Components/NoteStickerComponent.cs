using System.Collections.Generic;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// A sticker is a coloured note holding the sticker's grid.
/// </summary>
internal class NoteStickerComponent : BaseContentComponent, IHidableComponent
{
    private readonly Sticker _sticker;

    public NoteStickerComponent(Sticker sticker) : base(GetViewId(sticker))
    {
        _sticker = sticker;
        AddContent(new GridComponent(sticker));
    }

    public bool Hidden => IsHiddenElement(_sticker);

    protected override IViewState BuildViewState(List<ViewId> content)
    {
        return new NoteStickerState
        {
            Id = Id,
            Content = content,
            ColorVariant = _sticker.Style switch
            {
                StickerStyle.Neutral => ColorVariant.Default,
                StickerStyle.Success => ColorVariant.Success,
                StickerStyle.Warning => ColorVariant.Warning,
                _ => ColorVariant.Danger
            }
        };
    }
}
