/*
 * Controller for a SandwichNavigationPage whose Start does nothing and whose Finish only calls the
 * base Finish.
 */
using Cyriren.Presentation.Controllers;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers
{
    class SandwichNavigationPageHeaderController : Controller<SandwichNavigationPage>
    {
        protected override void Start()
        {
        }

        protected override void Finish()
        {
            base.Finish();
        }
    }
}
