/*
 * Base for toolbar buttons: an icon and a hint that notify on change, plus an interface hit that
 * raises the internal Hit event.
 */
using System.Diagnostics.CodeAnalysis;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

public abstract class ToolbarButtonBase : Container, IInteractive, ICyrirenToolbarItem, IHint
{
    private bool _invoked;
    private PanelIconType _icon;
    private string _hint;

    internal ToolbarButtonBase(PanelIconType iconType) : this()
    {
        Icon = iconType;
    }

    internal ToolbarButtonBase()
    {
    }

    #region Events

    /// <summary>
    /// Raised with the button as sender and empty event arguments.
    /// </summary>
    internal event EventHandler Hit;

    /// <summary>
    /// The _invoked flag drops a hit that arrives while handlers are still running. The finally
    /// block clears it even when a handler throws, so later hits still go through.
    /// </summary>
    void IInteractive.Hit()
    {
        if (_invoked)
            return;

        _invoked = true;
        
        try
        {
            Hit?.Invoke(this, EventArgs.Empty);
        }
        finally
        {
            _invoked = false;
        }
    }

    #endregion

    public PanelIconType Icon
    {
        get => _icon;
        set
        {
            if (_icon == value)
                return;

            _icon = value;
            FirePropertyChanged(nameof(Icon));
        }
    }

    public string Hint
    {
        get => _hint;
        set
        {
            if (_hint == value)
                return;

            _hint = value;
            FirePropertyChanged(nameof(Hint));
        }
    }
}
