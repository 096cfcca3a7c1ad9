/*
 * Refreshes the named box once on start; no finish step is needed.
 */
namespace Cyriren.Presentation.Elements.Containers.Controllers
{
    class NamedBoxController : Controller<NamedBox>
    {
        internal override bool NeedFinish =>false;

        protected override void Start()
        {
            Element.Refresh();
        }
    }
}
