namespace Cyriren.Presentation.Elements;

/// <summary>
/// The button whose action failed and the exception it threw.
/// </summary>
public sealed class ButtonActionErrorArgs : EventArgs
{
    internal ButtonActionErrorArgs(ButtonBase button, Exception exception)
    {
        Button = button;
        Exception = exception;
    }

    public ButtonBase Button { get; }

    public Exception Exception { get; }
}
