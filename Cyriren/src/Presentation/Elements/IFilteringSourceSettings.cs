/*
 * Settable search pattern and untyped filter model for a filtering source.
 */
namespace Cyriren.Presentation.Elements
{
    internal interface IFilteringSourceSettings
    {
        string SearchPattern { get; set; }

        object FilterModel { get; set; }
    }
}
