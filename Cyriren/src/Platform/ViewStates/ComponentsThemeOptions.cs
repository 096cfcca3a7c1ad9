using Cyriren.Platform.Components.Badge;
using Cyriren.Platform.Components.Buttons;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// The theme of each component kind; every one is built fresh from the default theme, so a caller
/// overrides only the components that change.
/// </summary>
internal record ComponentsThemeOptions
{
    public ButtonTheme Button { get; init; } = new();

    public BadgeTheme Badge { get; init; } = new();

    public TagTheme Tag { get; init; } = new();

    public LinkTheme Link { get; init; } = new();

    public DividerTheme Divider { get; init; } = new();

    public TypographyTheme Typography { get; init; } = new();

    public NavigationBarTheme NavigationBar { get; init; } = new();

    public ToggleTheme Toggle { get; init; } = new();

    public RadioTheme Radio { get; init; } = new();

    public TabsTheme Tabs { get; init; } = new();

    public TextFieldTheme TextField { get; init; } = new();

    public PinFieldTheme PinField { get; init; } = new();

    public RangeDateFieldTheme RangeDateField { get; init; } = new();

    public RichTextTheme RichText { get; init; } = new();

    public FileLabelTheme FileLabel { get; init; } = new();

    public RatingTheme Rating { get; init; } = new();

    public IconTheme Icon { get; init; } = new();

    public StackTheme Stack { get; init; } = new();

    public SkeletonTheme Skeleton { get; init; } = new();
}
