using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Источник данных, загружающий модели делегатом.
/// </summary>
internal class AsyncDataSource<MODEL> : DataSource<MODEL>
{
    internal AsyncDataSource()
    {
        Filtering = new FilteringSourceSettings(this);
    }

    internal new DataSourceSettings<MODEL> Data => (DataSourceSettings<MODEL>)base.Data;

    public Func<DataRequest, Task<List<MODEL>>> LoadModelsDelegate
    {
        get => Data.LoadAsyncDelegate;
        set => Data.LoadAsyncDelegate = value;
    }

    public void EnablePaging(int pageSize) => Data.EnablePaging(pageSize);
}
