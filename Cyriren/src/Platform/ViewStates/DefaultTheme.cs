using Cyriren.Platform.Components.Badge;
using Cyriren.Platform.Components.Buttons;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ViewStates
{
    /// <summary>
    /// Static defaults read by the theme records' property initializers; every field here is shared
    /// by reference across all theme instances that do not override it.
    /// </summary>
    internal static class DefaultTheme
    {
        /// <summary>
        /// Base spacing unit; the SpaceFactor and GapFactor values elsewhere multiply it, so a
        /// GapFactor of 10 on tabs gives 40 with Horizontal = 4.
        /// </summary>
        public static readonly SpacingOptions Spacing = new()
        {
            Horizontal = 4,
            Vertical = 4,
        };

        public static class Palette
        {
            /// <summary>
            /// Each palette entry runs Base, Hover, Active in steadily darker shades and a pale
            /// Disabled tint, with white Foreground text on the filled shades.
            /// </summary>
            public static readonly PaletteColor Success = new()
            {
                Base = Color.FromHex("#88AF2A"),
                Hover = Color.FromHex("#7CA215"),
                Active = Color.FromHex("#719500"),
                Disabled = Color.FromHex("#DEE9C3"),
                Foreground = Color.FromHex("#FFFFFF"),
            };

            public static readonly PaletteColor Warning = new()
            {
                Base = Color.FromHex("#EC7B38"),
                Hover = Color.FromHex("#DE6E29"),
                Active = Color.FromHex("#D06217"),
                Disabled = Color.FromHex("#FADAC7"),
                Foreground = Color.FromHex("#FFFFFF"),
            };

            public static readonly PaletteColor Danger = new()
            {
                Base = Color.FromHex("#F16F7A"),
                Hover = Color.FromHex("#E3626E"),
                Active = Color.FromHex("#D55663"),
                Disabled = Color.FromHex("#FBD7DA"),
                Foreground = Color.FromHex("#FFFFFF"),
            };

            public static readonly PaletteColor Neutral = new()
            {
                Base = Color.FromHex("#9E9E9E"),
                Hover = Color.FromHex("#929292"),
                Active = Color.FromHex("#868686"),
                Disabled = Color.FromHex("#DEDEDE"),
                Foreground = Color.FromHex("#FFFFFF"),
            };

            public static readonly PaletteColor Accent = new()
            {
                Base = Color.FromHex("#83A3BB"),
                Hover = Color.FromHex("#7797AE"),
                Active = Color.FromHex("#6B8BA2"),
                Disabled = Color.FromHex("#DCE5ED"),
                Foreground = Color.FromHex("#FFFFFF"),
            };

            /// <summary>
            /// Main and Paper are both white; Dark is the only off-white surface.
            /// </summary>
            public static readonly PaletteBackgroundColor Background = new()
            {
                Main = Color.FromHex("#FFFFFF"),
                Dark = Color.FromHex("#f5f5f5"),
                Paper = Color.FromHex("#FFFFFF"),
            };
        }

        public static class Link
        {
            public static readonly PaletteColor LinkColor = new()
            {
                Base = Color.FromHex("#2196f3"),
                Hover = Color.FromHex("#0389e5"),
                Active = Color.FromHex("#007dd2"),
                Disabled = Color.FromHex("#8dc5f9"),
                Foreground = Color.FromHex("#FFFFFF"),
            };

            /// <summary>
            /// Unlike the readonly fields, this is a mutable static, so assigning to it changes the
            /// default for every LinkTheme created afterwards.
            /// </summary>
            public static double UnderlineAlphaFactor = 0.4;
        }

        public static class Divider
        {
            /// <summary>
            /// Mutable static; DividerTheme copies its value when each record is constructed, so
            /// later changes do not reach existing records.
            /// </summary>
            public static int ShortWidth = 100;
        }

        public static class Button
        {
            /// <summary>
            /// Aliases the Neutral instance itself, so buttons, checkboxes, tabs and radios share
            /// one PaletteColor object.
            /// </summary>
            public static readonly PaletteColor DefaultColor = Palette.Neutral;
            /// <summary>
            /// Alpha applied to the palette colour for the soft variant; 0.12 means 12% opacity.
            /// </summary>
            public static readonly double SoftAlphaFactor = 0.12;

            /// <summary>
            /// All three sizes currently carry identical values, so choosing a size changes nothing
            /// until these differ.
            /// </summary>
            public static class Sizes
            {
                public static readonly ButtonSizeOptions Large = new()
                {
                    Font = new FontProperties
                    {
                        FontWeight = 500,
                        FontSize = 14,
                        LineHeight = "14px"
                    },
                    Height = "36px",
                    SpaceFactor = 3
                };

                public static readonly ButtonSizeOptions Medium = new()
                {
                    Font = new FontProperties
                    {
                        FontWeight = 500,
                        FontSize = 14,
                        LineHeight = "14px"
                    },
                    Height = "36px",
                    SpaceFactor = 3
                };

                public static readonly ButtonSizeOptions Small = new()
                {
                    Font = new FontProperties
                    {
                        FontWeight = 500,
                        FontSize = 14,
                        LineHeight = "14px"
                    },
                    Height = "36px",
                    SpaceFactor = 3
                };
            }

        }

        public static class Typography
        {
            /// <summary>
            /// The fully qualified Color type is needed because this field is itself named Color
            /// and would shadow it inside the class.
            /// </summary>
            public static readonly TypographyColor Color = new()
            {
                Primary = Cyriren.Presentation.Elements.Color.FromHex("#000000"),
                Secondary = Cyriren.Presentation.Elements.Color.FromRgba(0, 0, 0, 0.48),
            };

            /// <summary>
            /// Mutable static; changing it affects any code that reads it after the change.
            /// </summary>
            public static string FontFamily = "Roboto, sans-serif";

            /// <summary>
            /// Other sections reuse these instances (badges, text fields, radios, tabs), so editing
            /// one variant restyles all of them.
            /// </summary>
            public static class Variants
            {
                public static readonly FontProperties Body = new() { FontWeight = 300, FontSize = 16, LineHeight = "20px" };
                public static readonly FontProperties Caption = new() { FontWeight = 500, FontSize = 12, LineHeight = "16px" };
                public static readonly FontProperties Description = new() { FontWeight = 300, FontSize = 14, LineHeight = "18px" };
                public static readonly FontProperties SubCaption = new() { FontWeight = 500, FontSize = 10, LineHeight = "13px" };
                public static readonly FontProperties Heading = new() { FontWeight = 400, FontSize = 24, LineHeight = "31px" };
                public static readonly FontProperties Headline = new() { FontWeight = 400, FontSize = 16, LineHeight = "20px" };
                public static readonly FontProperties Label = new() { FontWeight = 500, FontSize = 14, LineHeight = "18px" };
            }
        }

        public static class NavigationBar
        {
            /// <summary>
            /// Fully qualified for the same reason as Typography.Color: the field name shadows the
            /// Color type.
            /// </summary>
            public static readonly ColorWithForeground Color = new()
            {
                Base = Cyriren.Presentation.Elements.Color.FromHex("#3D3D3D").ToHtmlColor(),
                Foreground = Cyriren.Presentation.Elements.Color.FromHex("#FFFFFF").ToHtmlColor(),
            };
        }

        public static class Counter
        {
            /// <summary>
            /// Strings are assigned directly here, which relies on ColorWithForeground accepting
            /// string values for Base and Foreground.
            /// </summary>
            public static readonly ColorWithForeground Primary = new()
            {
                Base = "#f16f7a",
                Foreground = "#FFFFFF"
            };

            public static readonly ColorWithForeground Secondary = new()
            {
                Base = "#7b7b7b",
                Foreground = "#FFFFFF"
            };
        }

        public static class Badge
        {
            public static readonly PaletteColor DefaultColor = Palette.Accent;
            public static readonly double SoftAlphaFactor = 0.12;

            public static class Sizes
            {
                /// <summary>
                /// Badge sizes reuse the Caption and SubCaption typography instances rather than
                /// copying them.
                /// </summary>
                public static readonly BadgeSizeOptions Medium = new()
                {
                    Font = Typography.Variants.Caption,
                    Height = "26px",
                    SpaceFactor = 2
                };

                public static readonly BadgeSizeOptions Small = new()
                {
                    Font = Typography.Variants.SubCaption,
                    Height = "20px",
                    SpaceFactor = 2
                };
            }
        }

        public static class Toggle
        {
            public static readonly PaletteColor OffColor = Palette.Neutral;
            public static readonly PaletteColor OnColor = Palette.Success;
        }

        public static class Tag
        {
            public static readonly PaletteColor DefaultColor = Palette.Accent;
            public static readonly double SoftAlphaFactor = 0.12;
        }

        public static class Calendar
        {
            public static readonly PaletteColor DefaultColor = Palette.Accent;
            /// <summary>
            /// Calendar alphas are applied to DefaultColor: 0.16 tints the body and hover, 0.24 the
            /// body on hover, 0.28 disabled days.
            /// </summary>
            public static readonly double DisabledAlphaFactor = 0.28;
            public static readonly double HoverAlphaFactor = 0.16;
            public static readonly double BodyAlphaFactor = 0.16;
            public static readonly double BodyHoverAlphaFactor = 0.24;
        }

        public static class DateField
        {
            public static readonly int Width = 200;
        }

        public static class RangeDateField
        {
            public static readonly int Width = 300;
        }

        public static class TextField
        {
            public static readonly TextFieldSpaceFactor SpaceFactor = new()
            {
                Horizontal = 3,
                Vertical = 2
            };

            public static readonly FontProperties Font = Typography.Variants.Body;
        }

        public static class FileLabel
        {
            /// <summary>
            /// Carries its own white Color because the extension text sits on a coloured label; the
            /// other font variants leave Color null.
            /// </summary>
            public static readonly FontProperties ExtensionFont = new()
            {
                Color = Color.FromHex("#FFFFFF"),
                FontSize = 10,
                FontWeight = 500,
                LineHeight = "14px",
            };
        }

        public static class Checkbox
        {
            public static readonly FontProperties Font = Typography.Variants.Body;
            public static readonly int GapFactor = 2;
            /// <summary>
            /// Checked and unchecked both use Neutral, so the box state is shown only by its mark
            /// and not by colour.
            /// </summary>
            public static readonly PaletteColor CheckedColor = Palette.Neutral;
            public static readonly PaletteColor UncheckedColor = Palette.Neutral;
        }

        public static class Tabs
        {
            public static readonly FontProperties Font = Typography.Variants.Label;
            /// <summary>
            /// All three tab fonts are the same Label instance, so selected tabs differ only
            /// through SelectedColor.
            /// </summary>
            public static readonly FontProperties SelectedFont = Typography.Variants.Label;
            public static readonly FontProperties CounterFont = Typography.Variants.Label;
            public static readonly string Height = "36px";
            public static readonly PaletteColor SelectedColor = Palette.Neutral;
            public static readonly int GapFactor = 10;
        }

        public static class RichText
        {
            public static readonly PaletteColor TableColumResizeHandleColor = Palette.Accent;
            public static readonly PaletteColor TableSelectedCellColor = Palette.Accent;
            public static readonly double TableSelectedCellAlphaFactor = 0.12;
        }

        public static class Radio
        {
            public static readonly PaletteColor DefaultColor = Palette.Neutral;

            public static class Sizes
            {
                /// <summary>
                /// BorderWidthChecked is thicker than BorderWidth, so the checked ring is drawn by
                /// the border itself; Large uses 5px on a 20px input.
                /// </summary>
                public static readonly RadioSizeOptions Small = new()
                {
                    GapFactor = 3,
                    InputSize = "16px",
                    LabelFont = Typography.Variants.Description,
                    BorderWidth = "2px",
                    BorderWidthChecked = "4px"
                };

                public static readonly RadioSizeOptions Medium = new()
                {
                    GapFactor = 4,
                    InputSize = "18px",
                    LabelFont = Typography.Variants.Body,
                    BorderWidth = "2px",
                    BorderWidthChecked = "4px"
                };

                public static readonly RadioSizeOptions Large = new()
                {
                    GapFactor = 5,
                    InputSize = "20px",
                    LabelFont = Typography.Variants.Heading,
                    BorderWidth = "2px",
                    BorderWidthChecked = "5px"
                };
            }
        }

        public static class PinField
        {
            public static readonly int SpaceFactor = 2;
            public static readonly int GapFactor = 3;
        }
    }
}
