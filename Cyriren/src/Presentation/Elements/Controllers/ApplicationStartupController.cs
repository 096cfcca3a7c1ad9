/*
 * Awaits the application's startup when the controller starts, skipping it when the application
 * already has content.
 */
namespace Cyriren.Presentation.Elements.Controllers
{
    [RunsBeforeAll]
    sealed class ApplicationStartupController : Controller<Application>
    {
        protected override async void Start()
        {
            if(Element.Content != null)
                return;

            await Element.Startup();
        }
    }
}
