/*
 * Common contract of data sources: state flags, settings, the visible Objects list, model editing
 * and population.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Cyriren.Presentation;

/// <summary>
/// Источник данных
/// </summary>
internal interface IDataSource : INotifyPropertyChanged
{
    bool IsLoading { get; }

    bool IsRefreshing { get; }
    bool IsFailed { get; }

    IDataSourceSettings Data { get; }
    IFilterSettings Filtering { get; }
    IGroupingSourceSettings Grouping { get; }
    IReadOnlyList<object> Objects { get; }

    /// <summary>
    /// Default count is the visible list, not every model in the source.
    /// </summary>
    int Count => Objects.Count;

    bool IsStarted { get; }
    void Start();

    void CancelLoad();

    void AddModel(object model);
    bool RemoveModel(object model);
    void RemoveModelAt(int index);
    void InsertModel(int index, object model);

    void SchedulePopulate(DataSourcePopulateMode mode);
}
