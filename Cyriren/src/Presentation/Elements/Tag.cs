using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// A single clickable tag created inside the selector; outside code cannot construct it.
/// </summary>
internal class Tag : Element, IInteractive, IText, IHint
{
    internal Tag(string text)
    {
        _text = text;
    }

    private string _text;

    /// <summary>
    /// Содержит текст тега
    /// </summary>
    public string Text
    {
        get => _text;
        set => SetProperty(ref _text, value);
    }

    private bool _selected;

    /// <summary>
    /// Флаг, информирующий, что этот тег выделен
    /// </summary>
    public bool Selected
    {
        get => _selected;
        set => SetProperty(ref _selected, value);
    }

    private string _hint;

    /// <summary>
    /// Содержит всплывающую в браузере подсказку по элементу
    /// </summary>
    public string Hint
    {
        get => _hint;
        set => SetProperty(ref _hint, value);
    }

    /// <summary>
    /// Each hit toggles the selection, so two hits in a row restore the previous state.
    /// </summary>
    void IInteractive.Hit()
    {
        Selected = !Selected;
    }
}
