/*
 * Gives the input a MoveNextInputDelegate that looks up the input's enclosing FormPage when
 * invoked.
 */
namespace Cyriren.Presentation.Elements.Controllers
{
    internal class InputController : Controller<Input>
    {
        protected override void Start()
        {
            Element.MoveNextInputDelegate = MoveNextInput;
        }

        private void MoveNextInput()
        {
            Element.FindParent<FormPage>();
        }
    }
}
