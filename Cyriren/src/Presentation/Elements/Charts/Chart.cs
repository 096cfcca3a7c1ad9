/*
 * Base chart element with a title and a list of series. The series list is observable, starts
 * empty and can be edited but not replaced.
 */
using System.Collections.ObjectModel;

namespace Cyriren.Presentation.Elements.Charts
{
  public abstract class Chart : Element
  {
    public string Title { get; set; }

    public ObservableCollection<Series> Series { get; } = new ObservableCollection<Series>();
  }
}
