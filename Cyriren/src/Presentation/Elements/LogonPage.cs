/*
 * Form page for signing in, titled with the given text or, when none is given, with the current
 * application's title. It exposes the user and an image through ISource. Wait hands callers a task
 * that completes the next time the page raises Closed.
 */
using System;
using System.Threading.Tasks;
using Cyriren.Presentation.Elements.Internal;
using Cyriren.Security;

namespace Cyriren.Presentation.Elements;

public class LogonPage : FormPage, ISource
{
    private bool _loading;
    private IUser _user;
    private ImageSource _source;

    public LogonPage(string title = null)
    { 
        Title = title ?? Application.Current.Title;
    }

    public new FooterActionsPanel FooterActionPanel => base.FooterActionPanel;
    internal bool Loading
    {
        get { return _loading; }
        private set { SetProperty(ref _loading, value, nameof(Loading)); }
    }

    public IUser User
    {
        get => _user;
        set { SetProperty(ref _user, value, nameof(User)); }
    }

    public ImageSource ImageSource
    {
        get { return _source; }
        set
        {
            if (SetProperty(ref _source, value, nameof(ImageSource)))
            {
                FirePropertyChanged("Source");
            }
        }
    }

    bool ISource.Loading { get=>Loading; set=>Loading=value; }
    IContentSource ISource.Source { get=> ImageSource?.Source; set=> ImageSource = new ImageSource(value); }

    internal Task Wait()
    {
        var tcs = new TaskCompletionSource();
        EventHandler closed = null;
        closed = (sender, args) =>
        {
            // The handler removes itself first, so each Wait call completes its task once and
            // leaves no handler attached after the page closes.
            Closed -= closed;
            tcs.SetResult();
        };
        Closed += closed;
        return tcs.Task;
    }

    public new void Close()
    {
        base.Close();
    }
}
