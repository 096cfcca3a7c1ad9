/*
 * Base of titled pages with a loading flag and a header panel it owns as parent. Close leaves the
 * page through its navigation, and Manipulated lets internal code announce changes to the page.
 */
using System;
using System.Diagnostics;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

public abstract partial class ContentPage : Page, ILoading
{
    private string _title;
    private string _subtitle;
    private bool _loading;
    private bool _preferredExpanded;

    internal PageHeaderPanel PageHeader { get; } = new();

    protected ContentPage()
    {
        // Set here so that the header resolves this page as its parent.
        PageHeader.Parent = this;
    }

    public string Title
    {
        get => _title;
        set => SetProperty(ref _title, value);
    }

    public string Subtitle
    {
        get => _subtitle;
        set => SetProperty(ref _subtitle, value);
    }

    public bool IsLoading
    {
        [DebuggerStepThrough]
        get => _loading;

        // Only the framework sets the loading state; pages just read it.
        [DebuggerStepThrough]
        internal set => SetProperty(ref _loading, value);
    }

    public bool PreferredExpanded
    {
        get => _preferredExpanded;
        set => SetProperty(ref _preferredExpanded, value);
    }

    public void Close()
    {
        // Closing a page that is not open does nothing.
        if (!IsOpened)
        {
            return;
        }

        base.Close();
        InternalClose();
    }

    /// <summary>
    /// Overridable, so subclasses can change how leaving the page is done.
    /// </summary>
    internal virtual void InternalClose()
    {
        Navigation.Close();
    }

    internal event Action Manipulated;

    internal void FireManipulated()
    {
        Manipulated?.Invoke();
    }
}
