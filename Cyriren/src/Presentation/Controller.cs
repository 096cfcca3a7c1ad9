/*
 * Base controller that attaches to one element of type ELEMENT and tracks whether it has started.
 * Start stores the element, asks CanStart, then runs Start; Finish acts only once started, runs
 * Finish and the finish actions, then clears the flag.
 */
using Cyriren.Presentation.Bindings;

namespace Cyriren.Presentation;

public abstract class Controller<ELEMENT> : ControllerBase, IBindingController<ELEMENT, ELEMENT>
{
	protected Controller()
	{

	}

	protected override sealed bool IsStarted => _started;

	bool IController.Start(object view, object element)
	{
		if (view != null)
			return false;

		if (!(element is ELEMENT))
			return false;

		// The flag and Element are set before CanStart is read, so the check can use both. A
		// refusal clears the flag again.
		_started = true;
		this.Element = (ELEMENT)element;
		if (!this.CanStart)
		{
			_started = false;
			return false;
		}

		this.Start();

		return NeedFinish;
	}

	void IController.Finish()
	{
		// Guards against a nested finish triggered while finishing. The finally block resets this
		// guard even if Finish throws, though _started then stays true.
		if (_finishing)
			return;

		_finishing = true;
		try
		{
			if (!_started)
				return;

			this.Finish();

			RunFinishActions();

			_started = false;
		}
		finally
		{
			_finishing = false;
		}
	}

	protected ELEMENT Element { get; private set; }

	private bool _finishing;
	private bool _started;
}
