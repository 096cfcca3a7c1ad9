using System.ComponentModel;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Shared state of buttons: text, icon, style and the action run on a hit. Setting ActionDelegate
/// also sets AsyncActionDelegate to a wrapper of it, and setting AsyncActionDelegate drops
/// ActionDelegate, as in HoverButton.
/// </summary>
public abstract class ButtonBase : Interactive, IText, IHidden, IEnabled
{
    private string _text;
    private string _shortText;
    private IconType _icon;
    private ButtonStyle _style;
    private bool _enabled = true;
    private ButtonAttentionIndicator _attention;
    private Action _actionDelegate;
    private Func<Task> _asyncActionDelegate;

    internal ButtonBase()
    {
        // Busy has no backing field, so indicator changes are relayed here to raise
        // PropertyChanged for Busy.
        ActivityIndicator.PropertyChanged += OnActivityIndicatorPropertyChanged;
    }

    internal ButtonBase(IconType icon) : this()
    {
        _icon = icon;
    }

    internal ButtonBase(string text) : this()
    {
        _text = text;
    }

    internal ActivityIndicator ActivityIndicator { get; } = new ActivityIndicator();

    private void OnActivityIndicatorPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(ActivityIndicator.Active))
        {
            FirePropertyChanged(nameof(Busy));
        }
    }

    public bool Busy => ActivityIndicator.Active;

    public string Text
    {
        get => _text;
        set => SetProperty(ref _text, value);
    }

    public string ShortText
    {
        get => _shortText;
        set => SetProperty(ref _shortText, value);
    }

    public IconType Icon
    {
        get => _icon;
        set => SetProperty(ref _icon, value);
    }

    public ButtonStyle Style
    {
        get => _style;
        set => SetProperty(ref _style, value);
    }

    public bool Enabled
    {
        get => _enabled;
        set => SetProperty(ref _enabled, value);
    }

    public new bool Hidden
    {
        get => base.Hidden;
        set => base.Hidden = value;
    }

    public ButtonAttentionIndicator Attention
    {
        get => _attention;
        set => SetProperty(ref _attention, value);
    }

    /// <summary>
    /// A hit on the button; the same event as Hit.
    /// </summary>
    internal event EventHandler Click
    {
        add => Hit += value;
        remove => Hit -= value;
    }

    /// <summary>
    /// Runs before the action, e.g. to clear the error message of the actions panel.
    /// </summary>
    internal Action BeforeActionDelegate { get; set; }

    /// <summary>
    /// Returns true when it has handled the exception thrown by the action.
    /// </summary>
    internal Func<Exception, bool> HandleActionExceptionDelegate { get; set; }

    public Action ActionDelegate
    {
        get => _actionDelegate;
        set
        {
            if (_actionDelegate == value)
                return;

            _actionDelegate = value;
            FirePropertyChanged(nameof(ActionDelegate));

            // The sync action is wrapped as a completed task so the controller always awaits
            // AsyncActionDelegate; clearing it clears the wrapper too.
            _asyncActionDelegate = value == null
                ? null
                : () =>
                {
                    value.Invoke();
                    return Task.CompletedTask;
                };
            FirePropertyChanged(nameof(AsyncActionDelegate));
        }
    }

    public Func<Task> AsyncActionDelegate
    {
        get => _asyncActionDelegate;
        set
        {
            if (_asyncActionDelegate == value)
                return;

            _asyncActionDelegate = value;
            FirePropertyChanged(nameof(AsyncActionDelegate));

            // An async action replaces the sync one, which it no longer wraps.
            if (_actionDelegate == null)
                return;
            _actionDelegate = null;
            FirePropertyChanged(nameof(ActionDelegate));
        }
    }
}
