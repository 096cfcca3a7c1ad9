using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// The application: its title, icon and theme, with the shown page and the modal page over it.
/// </summary>
internal class RootLayoutComponent : BaseContentComponent
{
    private readonly Application _application;

    public RootLayoutComponent(Application application) : base(GetViewId(application))
    {
        _application = application;
        AddContent(() => _application.Content);
        AddContent(() => _application.ModalPage);
    }

    protected override IViewState BuildViewState(List<ViewId> content)
    {
        return new RootLayoutState
        {
            Id = Id,
            Title = _application.Title,
            Icon = _application.Icon,
            Theme = new Theme { Descriptor = BuildThemeDescriptor() },
            Content = content,
        };
    }

    /// <summary>
    /// The application's theme colours and web font, as the client reads them; a colour left unset
    /// is left out.
    /// </summary>
    private CyrirenThemeDescriptor BuildThemeDescriptor()
    {
        var colors = _application.ThemeColors;
        var font = _application.WebFont;

        return new CyrirenThemeDescriptor
        {
            Colors = new CyrirenThemeColorsDescriptor
            {
                Accent = Describe(colors.Accent),
                SecondaryAccent = Describe(colors.SecondaryAccent),
                Neutral = Describe(colors.Neutral),
                Info = Describe(colors.Info),
                Success = Describe(colors.Success),
                Warning = Describe(colors.Warning),
                Danger = Describe(colors.Danger),
                Hyperlink = Describe(colors.Hyperlink),
            },
            WebFont = font == null
                ? null
                : new CyrirenWebFontDescriptor(
                    font.Name,
                    font.Faces.Select(x => new CyrirenWebFontFaceDescriptor(x.Source, x.Weight, x.Style.ToString().ToLowerInvariant(), x.MaxWeight, x.UnicodeRange)).ToList(),
                    font.LetterSpacing?.ValueInEm),
        };
    }

    /// <summary>
    /// The kind names the recipe; only the members of that recipe are given.
    /// </summary>
    private static CyrirenThemeColorDescriptor? Describe(ThemeColor? color) => color?.RecipeKind switch
    {
        null => null,
        ThemeColorRecipeKind.Hue => new() { Kind = "hue", Hue = color.Hue },
        ThemeColorRecipeKind.Seed => new() { Kind = "seed", Seed = color.Seed!.ToHtmlColor() },
        ThemeColorRecipeKind.BaseColors => new() { Kind = "baseColors", Light = color.LightBase!.ToHtmlColor(), Dark = color.DarkBase!.ToHtmlColor() },
        _ => new() { Kind = "definition", Definition = new(Describe(color.Definition!.Light), Describe(color.Definition.Dark)) },
    };

    private static CyrirenThemeColorModeDescriptor Describe(ThemeColorModeDefinition mode) => new(Describe(mode.Solid), Describe(mode.Soft));

    private static CyrirenThemeColorStatesDescriptor Describe(ThemeColorStates states) =>
        new(Describe(states.Base), Describe(states.Hover), Describe(states.Active), Describe(states.Disabled));

    private static CyrirenThemeOklchDescriptor Describe(OklchColor color) => new(color.L, color.C, color.H);
}
