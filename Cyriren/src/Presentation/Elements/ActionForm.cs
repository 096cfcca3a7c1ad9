namespace Cyriren.Presentation.Elements;

/// <summary>
/// A form opened in the header of a page by an action button; closing it removes it from that
/// header.
/// </summary>
public abstract class ActionForm : FormPage
{
    protected ActionForm()
    {
    }

    /// <summary>
    /// The page in whose header the form is shown.
    /// </summary>
    public ContentPage ParentPage { get; internal set; }

    internal override void InternalClose()
    {
        if (ParentPage != null && ParentPage.PageHeader.ActionFormPanel?.Form == this)
        {
            ParentPage.PageHeader.ActionFormPanel = null;
        }
    }
}
