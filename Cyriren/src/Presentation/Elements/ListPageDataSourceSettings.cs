/*
 * Settings object for a list page's data source. Add, insert, remove and refresh calls are passed
 * straight to the source. Models is a live read-only view over the source's ungrouped model
 * objects rather than a copy. Refresh does not load data itself; it asks the source to schedule a
 * populate in Reset mode.
 */
using System.Collections;
using System.Collections.Generic;

namespace Cyriren.Presentation.Elements
{
  public class ListPageDataSourceSettings<MODEL> : DataSourceSettings<MODEL>
  {
    internal ListPageDataSourceSettings(ListPageDataSource<MODEL> dataSource) : base(dataSource)
    {
      // The view is built once but reads the source on every access, so its content is whatever
      // the source holds at the time of each read.
      Models = new ModelsList(dataSource);
    }

    public IReadOnlyList<MODEL> Models { get; }

    public void AddModel(MODEL model)
    {
      DataSource.AddModel(model);
    }

    public void InsertModel(int index, MODEL model)
    {
      DataSource.InsertModel(index, model);
    }

    public void RemoveModel(MODEL model)
    {
      DataSource.RemoveModel(model);
    }

    public void Refresh()
    {
      DataSource.SchedulePopulate(DataSourcePopulateMode.Reset);
    }

    /// <summary>
    /// Always false, so these settings never disable local paging.
    /// </summary>
    internal override bool LocalPagingDisabled
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Read-only view over the source's ungrouped objects. The indexer casts each entry to MODEL
    /// and throws InvalidCastException if an entry is of another type. The typed enumerator instead
    /// skips entries that are not MODEL, nulls included. Count always counts every entry.
    /// </summary>
    class ModelsList : IReadOnlyList<MODEL>
    {
      private DataSource _source;

      public ModelsList(DataSource source)
      {
        _source = source;
      }

      public MODEL this[int index]
      {
        get
        {
          return (MODEL)_source.UngroupedModelObjects[index];
        }
      }

      public int Count
      {
        get
        {
          return _source.UngroupedModelObjects.Count;
        }
      }

      public IEnumerator<MODEL> GetEnumerator()
      {
        foreach (var item in _source.UngroupedModelObjects)
          if (item is MODEL)
            yield return (MODEL)item;
      }

      /// <summary>
      /// The non-generic enumerator walks the raw objects with no MODEL filter.
      /// </summary>
      IEnumerator IEnumerable.GetEnumerator()
      {
        return _source.UngroupedModelObjects.GetEnumerator();
      }
    }

    /// <summary>
    /// Same shape as ModelsList, but it reads the source's grouped model objects instead of the
    /// ungrouped ones.
    /// </summary>
    class VisibleModelsList : IReadOnlyList<MODEL>
    {
      private DataSource _source;

      public VisibleModelsList(DataSource source)
      {
        _source = source;
      }

      public MODEL this[int index]
      {
        get
        {
          return (MODEL)_source.GroupedModelObjects[index];
        }
      }

      public int Count
      {
        get
        {
          return _source.GroupedModelObjects.Count;
        }
      }

      public IEnumerator<MODEL> GetEnumerator()
      {
        foreach (var item in _source.GroupedModelObjects)
          if (item is MODEL)
            yield return (MODEL)item;
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
        return _source.GroupedModelObjects.GetEnumerator();
      }
    }
  }
}
