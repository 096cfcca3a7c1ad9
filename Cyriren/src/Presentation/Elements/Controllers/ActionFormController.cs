/*
 * Controller for ActionForm whose Start does nothing and whose Finish only runs base cleanup.
 */
namespace Cyriren.Presentation.Elements.Controllers
{
    internal class ActionFormController
        : Controller<ActionForm>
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
