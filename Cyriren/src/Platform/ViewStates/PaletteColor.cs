namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Adds nothing to ColorWithStates; it only gives palette entries their own record type.
/// </summary>
internal record PaletteColor : ColorWithStates;
