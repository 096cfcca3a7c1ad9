namespace Cyriren.Platform.ViewStates;

/// <summary>
/// State whose child views are listed by id, in order.
/// </summary>
internal abstract class BaseContentState<T> : BaseViewState<T> where T : BaseContentState<T>
{
    public List<ViewId> Content { get; set; }

    protected override bool Equals(T other)
    {
        return Content.ListEqual(other.Content) && base.Equals(other);
    }
}
