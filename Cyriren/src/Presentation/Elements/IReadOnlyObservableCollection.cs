using System.Collections.Generic;
using System.Collections.Specialized;

namespace Cyriren.Presentation.Elements
{
  /// <summary>
  /// Typed read-only list that notifies about its changes.
  /// </summary>
  public interface IReadOnlyObservableCollection<T> : IReadOnlyList<T>, INotifyCollectionChanged
  {
  }
}
