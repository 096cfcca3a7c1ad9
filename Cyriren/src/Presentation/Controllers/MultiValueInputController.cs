/*
 * Keeps a MultiValueInput's layout and active state in step with its inputs. Start hands three
 * callbacks to InvokeAndTrack: a change to Readonly reruns SetupElements, a change to the Inputs
 * collection refills the layout, and a change to Active is passed down to the inputs.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Controllers;

[Forward(typeof(MultiValueInput))]
internal class MultiValueInputController : Controller<MultiValueInput>
{
    protected override void Start()
    {
        InvokeAndTrack(() => Element.Readonly, Element.SetupElements);
        InvokeAndTrack(Element.Inputs, UpdateLayoutItems);
        InvokeAndTrack(() => Element.Active, ApplyActive);
    }

    private void ApplyActive()
    {
        // When the element is activated, only the first IActive input is switched on, and only if
        // no input is active yet. When it is deactivated, every IActive input is switched off.
        if (Element.Active)
        {
            //if none is active
            if (!Element.Inputs.Any(x => x is IActive active && active.Active))
            {
                //find the first one which can be active
                if (Element.Inputs.FirstOrDefault(x => x is IActive) is IActive inputAsActive)
                {
                    //activate
                    inputAsActive.Active = true;
                    return;
                }
            }
            //if some is active - nothing to do
        }
        else
        {
            foreach (var input in Element.Inputs)
                if (input is IActive active)
                    active.Active = false;
        }
    }

    private void UpdateLayoutItems()
    {
        // Clearing before AddRange makes the layout items match Inputs exactly and in order, so
        // items from an earlier call are not kept.
        Element.Layout.Items.Clear();
        Element.Layout.Items.AddRange(Element.Inputs);
    }
}
