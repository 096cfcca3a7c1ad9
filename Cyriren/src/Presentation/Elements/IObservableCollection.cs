using System.Collections.Generic;
using System.Collections.Specialized;

namespace Cyriren.Presentation.Elements
{
  /// <summary>
  /// Typed list that notifies about its changes.
  /// </summary>
  public interface IObservableCollection<T> : IList<T>, INotifyCollectionChanged
  {
  }
}
