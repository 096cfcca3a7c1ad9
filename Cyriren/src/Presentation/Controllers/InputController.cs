/*
 * Installs MoveNextInput as the input's MoveNextInputDelegate; the method looks up the enclosing
 * FormPage.
 */
namespace Cyriren.Presentation.Controllers
{
	using Presentation.Elements;

	class InputController : ElementController<Input>
	{
		protected override void Bind()
		{
			Element.MoveNextInputDelegate = MoveNextInput;
		}

		void MoveNextInput()
		{
			var form = Element.FindParent<FormPage>();
		}
	}
}
