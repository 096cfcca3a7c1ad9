using System.ComponentModel;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

/// <summary>
/// Builds the editor's autocomplete input and keeps the editor value and the input value in step.
/// A value typed in as new text is created by CreateNewObjectDelegate and marked New; a value
/// picked from the list is Loaded.
/// </summary>
internal class ObjectEditorWithAutocompleteController : Controller<ObjectEditorWithAutocomplete>
{
	ItemSelectorInput? _input;
	bool _setup;

	protected override void Start()
	{
		_input = Element.BuildInput();
		Element.Input = _input;
		if (_input == null)
			return;

		_input.PropertyChanged += OnInputPropertyChanged;
		InvokeAndTrack(() => Element.Caption, SetupCaption);
		InvokeAndTrack(() => Element.Readonly, SetupReadonly);
		InvokeAndTrack(() => Element.CreateNewObjectDelegate, SetupNewObjectDelegate);
		InvokeAndTrack(() => Element.Value, SetupInputValue);
	}

	protected override void Finish()
	{
		if (_input != null)
			_input.PropertyChanged -= OnInputPropertyChanged;
		_input = null;

		base.Finish();
	}

	void SetupCaption()
	{
		_input!.Caption = Element.Caption;
	}

	void SetupReadonly()
	{
		_input!.Readonly = Element.Readonly;
	}

	void SetupNewObjectDelegate()
	{
		_input!.BuildNewValueDelegate = Element.CreateNewObjectDelegate;
	}

	/// <summary>
	/// A value set on the editor from outside is shown in the input.
	/// </summary>
	void SetupInputValue()
	{
		if (_setup)
			return;

		_setup = true;
		_input!.Value = Element.Value;
		_setup = false;
	}

	void OnInputPropertyChanged(object? sender, PropertyChangedEventArgs e)
	{
		if (_setup || e.PropertyName != nameof(ItemSelectorInput.Value))
			return;

		_setup = true;
		Element.Value = _input!.Value;
		// The state is set after the value, because a null value resets it to Null.
		if (Element.Value != null)
			Element.ObjectState = _input.IsNewValue ? ObjectState.New : ObjectState.Loaded;
		_setup = false;
	}
}
