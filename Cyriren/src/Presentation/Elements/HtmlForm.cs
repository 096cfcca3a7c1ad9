/*
 * A captioned control carrying an HTML string, a string-to-string dictionary value and an optional
 * link-click callback. Property setters go through the base SetProperty, and OnLinkClicked
 * forwards a clicked link to the callback, doing nothing if none is set.
 */
using System;
using System.Collections.Generic;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

public class HtmlForm : Control, ICaption
{
    private string? _caption;
    private string? _html;
    private IReadOnlyDictionary<string, string>? _value;
    private Action<string>? _handleLinkClickDelegate;

    // Constructors
    public HtmlForm(string? caption = null)
    {
        _caption = caption;
    }

    public string? Caption
    {
        get => _caption;
        set => SetProperty(ref _caption, value);
    }

    public string? Html
    {
        get => _html;
        set => SetProperty(ref _html, value);
    }

    public IReadOnlyDictionary<string, string>? Value
    {
        get => _value;
        set => SetProperty(ref _value, value);
    }

    public Action<string>? HandleLinkClickDelegate
    {
        get => _handleLinkClickDelegate;
        set => SetProperty(ref _handleLinkClickDelegate, value);
    }

    public override string? ToString()
    {
        var html = Html ?? "";
        // Shows at most the first 30 characters: a 100-character Html is cut to 30, a 10-character
        // one is shown whole, and a null Html shows as empty.
        return $"[HtmlViewer: Html={html.Substring(0, Math.Min(30, html.Length))}]";
    }

    internal void OnLinkClicked(string link)
    {
        // A null delegate makes the click a no-op.
        HandleLinkClickDelegate?.Invoke(link);
    }
}
