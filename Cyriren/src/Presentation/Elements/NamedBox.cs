/*
 * Captioned container that can reload its content through an assignable async delegate and shows
 * IsLoading while that runs.
 */
using System;
using System.Threading.Tasks;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

public class NamedBox : ContainerWithLayout, ICaption, ILoading
{
    private string _caption;
    private bool _compact;
    private bool _loading;

    public NamedBox() : this(null)
    {
    }

    public NamedBox(string caption)
    {
        _caption = caption;
    }

    public string Caption
    {
        get => _caption;
        set => SetProperty(ref _caption, value);
    }

    public bool Compact
    {
        get => _compact;
        set => SetProperty(ref _compact, value);
    }

    /// <summary>
    /// Optional loader; Refresh does nothing while it is null.
    /// </summary>
    public Func<Task> InitializeContentDelegate { get; set; }

    public bool IsLoading
    {
        get => _loading;
        private set => SetProperty(ref _loading, value);
    }

    /// <summary>
    /// Fire-and-forget: callers cannot await it, and exceptions rethrown below surface through
    /// async void handling rather than to the caller.
    /// </summary>
    public async void Refresh()
    {
        if (InitializeContentDelegate is null)
        {
            return;
        }

        // Set before awaiting and reset in finally, so the flag clears whether loading succeeds or
        // throws.
        IsLoading = true;
        try
        {
            await InitializeContentDelegate();
        }
        catch (Exception ex)
        {
            // In debug mode, or if the exception is already wrapped, it is rethrown unchanged;
            // otherwise it is wrapped once in InternalCyrirenException.
            if (Application.Current.IsDebugMode || ex is InternalCyrirenException)
            {
                throw;
            }

            throw new InternalCyrirenException(ex);
        }
        finally
        {
            IsLoading = false;
        }
    }
}
