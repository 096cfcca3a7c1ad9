/*
 * Filter state: a search pattern string plus an untyped filter model object.
 */
namespace Cyriren.Presentation.Elements;

interface IFilterSettings
{
    string SearchPattern { get; set; }
    object FilterModel { get; set; }
}
