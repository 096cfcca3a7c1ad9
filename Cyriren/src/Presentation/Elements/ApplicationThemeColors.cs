/*
 * Holds the eight theme color slots of an application and lets them be replaced until Freeze is
 * called; after that every setter throws. Each property setter routes its value through Set, so
 * the frozen check is one shared gate, and reads stay allowed in either state.
 */
using System;

namespace Cyriren.Presentation.Elements;

public sealed class ApplicationThemeColors
{
    /// <summary>
    /// Only ever goes from false to true; nothing in this class clears it, so freezing is permanent
    /// for the instance.
    /// </summary>
    private bool _isFrozen;
    private ThemeColor _accent;
    private ThemeColor _secondaryAccent;
    private ThemeColor _neutral;
    private ThemeColor _info;
    private ThemeColor _success;
    private ThemeColor _warning;
    private ThemeColor _danger;
    private ThemeColor _hyperlink;

        public ThemeColor Accent
        {
            get => _accent;
            set => _accent = Set(value);
        }

        public ThemeColor SecondaryAccent
        {
            get => _secondaryAccent;
            set => _secondaryAccent = Set(value);
        }

        public ThemeColor Neutral
        {
            get => _neutral;
            set => _neutral = Set(value);
        }

        public ThemeColor Info
        {
            get => _info;
            set => _info = Set(value);
        }

        public ThemeColor Success
        {
            get => _success;
            set => _success = Set(value);
        }

        public ThemeColor Warning
        {
            get => _warning;
            set => _warning = Set(value);
        }

        public ThemeColor Danger
        {
            get => _danger;
            set => _danger = Set(value);
        }

        public ThemeColor Hyperlink
        {
            get => _hyperlink;
            set => _hyperlink = Set(value);
        }

    internal void Freeze()
    {
        _isFrozen = true;
    }

    /// <summary>
    /// Returns the value unchanged so setters can assign the result, and throws
    /// InvalidOperationException once frozen, leaving the field untouched. Null values are not
    /// rejected here.
    /// </summary>
    private ThemeColor Set(ThemeColor value)
    {
        if (_isFrozen)
        {
            throw new InvalidOperationException("Theme colors are frozen.");
        }

        return value;
    }
}
