/*
 * Event data naming the page involved in a navigation; a null page is rejected with
 * ArgumentNullException when the object is built.
 */
using System;

namespace Cyriren.Presentation.Elements
{
  public class NavigationEventArgs : EventArgs
  {
    public Page Page { get; private set; }

    public NavigationEventArgs(Page page)
    {
      if (page == null)
      {
        throw new ArgumentNullException("page");
      }

      Page = page;
    }
  }
}
