/*
 * Controller for the Application element; its Bind step keeps the bound element in a private
 * field.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers
{
  class ApplicationController : ElementController<Application>
  {
    private Application _app;

    protected override void Bind()
    {
      _app = Element;
    }
  }
}
