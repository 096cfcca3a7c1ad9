/*
 * Turns data source paging on with a page size, or off; PageSize is nullable.
 */
namespace Cyriren.Presentation.Elements;

interface IDataSourceSettings
{
    bool SupportPaging { get; }
    int? PageSize { get; }

    void EnablePaging(int pageSize);
    void DisablePaging();
}
