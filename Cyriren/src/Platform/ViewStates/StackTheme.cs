namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Empty record, no settings of its own beyond record equality.
/// </summary>
internal record StackTheme;
