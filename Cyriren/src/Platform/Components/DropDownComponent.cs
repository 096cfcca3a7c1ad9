/*
 * A drop-down adds nothing to the item selector input component.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

internal class DropDownComponent : ItemSelectorInputComponent
{
    public DropDownComponent(ItemSelectorInput input) : base(input)
    {
    }
}
