namespace Cyriren.Presentation.Elements.Internal;

/// <summary>
/// Marks an item selector that shows as a drop-down list of all its options rather than as an
/// autocomplete.
/// </summary>
interface IDropDown
{
}
