/*
 * Optional video capture settings for the screen recorder: size, frame rate, display surface,
 * cursor and tab preference, each nullable so it can be left unspecified.
 */
namespace Cyriren.Platform.ViewStates;

internal class ScreenRecorderVideoSettings
{

    public int? Width { get; init; }

    public int? Height { get; init; }

    public int? FrameRate { get; init; }

    public ScreenRecorderDisplaySurface? DisplaySurface { get; init; }

    public bool? LogicalSurface { get; init; }

    public ScreenRecorderCursor? Cursor { get; init; }

    public bool? PreferCurrentTab { get; init; }
}
