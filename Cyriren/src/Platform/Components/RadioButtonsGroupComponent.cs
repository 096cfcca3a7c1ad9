using System.Linq;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// Each radio button goes out as an item whose value is the button's element key; a change
/// event sends that key back.
/// </summary>
internal class RadioButtonsGroupComponent : BaseElementComponent<RadioButtonsGroup>
{
    public RadioButtonsGroupComponent(RadioButtonsGroup group) : base(group)
    {
    }

    protected override IViewState BuildViewState()
    {
        var colorVariant = GetColorVariant();

        return new RadioGroupState
        {
            Id = Id,
            Items = Element.RadioButtons
                .Where(x => x.IsVisible())
                .Select(x => new RadioGroupItem
                {
                    Value = x.Key.ToString(),
                    Label = x.Text,
                    Description = x.Description,
                    Disabled = Element.Readonly || x.IsVisibleAndDisabled(),
                    ColorVariant = colorVariant
                })
                .ToArray(),
            Direction = Element.Direction == RadioButtonsGroupDirection.Horizontal
                ? RadioGroupDirection.Horizontal
                : RadioGroupDirection.Vertical,
            // No selected button sends null, so the client shows nothing chosen.
            Value = Element.RadioButtons.FirstOrDefault(x => x.Selected)?.Key.ToString()
        };
    }

    private PaletteColorVariant? GetColorVariant()
    {
        return Element.Color switch
        {
            RadioButtonsGroupColor.Primary => PaletteColorVariant.Primary,
            RadioButtonsGroupColor.Secondary => PaletteColorVariant.Secondary,
            RadioButtonsGroupColor.Default => PaletteColorVariant.Default,
            _ => null
        };
    }
}
