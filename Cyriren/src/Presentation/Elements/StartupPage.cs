/*
 * Form page that exposes its footer panel and Close, and that callers can await until it closes.
 */
namespace Cyriren.Presentation.Elements;

public abstract class StartupPage : FormPage
{
    public StartupPage()
    {
    }

    #region Actions

    public new ActionsPanel FooterActionPanel => base.FooterActionPanel;

    #endregion

    /// <summary>
    /// The task completes on the next Closed event and the handler then removes itself, so Wait
    /// must be called before Close.
    /// </summary>
    internal Task Wait()
    {
        var tcs = new TaskCompletionSource<bool>();

        EventHandler closed = null;
        closed = (sender, args) =>
        {
            Closed -= closed;
            tcs.SetResult(true);
        };
        Closed += closed;

        return tcs.Task;
    }
    
    public new void Close()
    {
        base.Close();
    }
}
