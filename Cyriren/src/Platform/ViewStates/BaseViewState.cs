namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Base for every view state: component kind, optional style and value equality.
/// </summary>
internal abstract class BaseViewState<T> : BaseViewStateObject<T>, IViewState where T : BaseViewState<T>
{
    public abstract ViewStateComponent Component { get; }
    public Style Style { get; private set; }

    /// <summary>
    /// Null or empty styles are ignored; the first real one is copied, later ones merge in.
    /// </summary>
    public void ApplyStyle(Style style)
    {
        if (style == null || style.Count == 0)
        {
            return;
        }

        if (Style == null)
        {
            Style = new Style(style);
        }
        else
        {
            Style.Merge(style);
        }
    }

    /// <summary>
    /// A null value on a view with no style adds nothing rather than creating an empty style.
    /// </summary>
    public void ApplyStyle(string styleProperty, object value)
    {
        if (string.IsNullOrEmpty(styleProperty))
        {
            return;
        }

        if (Style == null)
        {
            if (value == null)
            {
                return;
            }

            Style = new Style();
        }

        Style.SetProperty(styleProperty, value);
    }

    /// <summary>
    /// Style equality is null-aware: both null equal, one null unequal.
    /// </summary>
    protected override bool Equals(T other)
    {
        if (Style == null && other.Style == null)
        {
            return true;
        }

        if (Style == null || other.Style == null)
        {
            return false;
        }

        return Style.Equals(other.Style);
    }

    public override string ToString()
    {
        return $"{Id}:{GetType().Name}";
    }
}
