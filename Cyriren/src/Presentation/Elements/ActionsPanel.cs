using System.Collections.ObjectModel;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Panel of action buttons of a page: the framework's own buttons come before the user's, the
/// collapsed buttons go into the "other" combo button, and a failed action shows its error
/// message.
/// </summary>
public abstract class ActionsPanel : Container
{
    private string _errorMessage;
    private Func<ButtonActionErrorArgs, string> _getActionErrorMessageDelegate;

    internal ActionsPanel(ContentPage page)
    {
        Page = page;
        OtherButton.Parent = this;

        AttachChildrenCollection(InternalButtons);
        AttachChildrenCollection(Buttons);
    }

    internal ContentPage Page { get; }

    /// <summary>
    /// Buttons added by the framework, shown before Buttons.
    /// </summary>
    internal ObservableCollection<ButtonBase> InternalButtons { get; } = new();

    public ObservableCollection<ButtonBase> Buttons { get; } = new();

    /// <summary>
    /// Buttons shown in the drop-down of the "other" button.
    /// </summary>
    internal ObservableCollection<Button> CollapsedButtons { get; } = new();

    internal ComboButton OtherButton { get; } = new ComboButton(IconType.Dots);

    /// <summary>
    /// Buttons that are not hidden, in display order; the controller keeps it up to date.
    /// </summary>
    internal BatchObservableCollection<ButtonBase> VisibleButtons { get; } = new();

    public string ErrorMessage
    {
        get => _errorMessage;
        set => SetProperty(ref _errorMessage, value);
    }

    /// <summary>
    /// Builds the message shown when an action of a button fails.
    /// </summary>
    internal Func<ButtonActionErrorArgs, string> GetActionErrorMessageDelegate
    {
        get => _getActionErrorMessageDelegate;
        set => SetProperty(ref _getActionErrorMessageDelegate, value);
    }
}
