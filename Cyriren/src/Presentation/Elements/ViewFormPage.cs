namespace Cyriren.Presentation.Elements;

/// <summary>
/// A form page that only shows a model; an edit form opened from it replaces it.
/// </summary>
public abstract class ViewFormPage : FormPage
{
    protected ViewFormPage()
    {
    }
}
