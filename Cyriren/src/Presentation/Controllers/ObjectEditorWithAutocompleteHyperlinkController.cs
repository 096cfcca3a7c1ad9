using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

/// <summary>
/// Shows the editor's hyperlink only while there is an object that may be opened: a value is set,
/// an edit page can be built, and a loaded object is opened only when AllowEditLoadedObjects is
/// on. This is a different type from Platform.Controllers.ObjectEditorWithAutocompleteHyperlinkController,
/// which only spaces the hyperlink.
/// </summary>
internal class ObjectEditorWithAutocompleteHyperlinkController : Controller<ObjectEditorWithAutocomplete>
{
	const string HYPERLINK_VISIBILITY_RULE = "object editor hyperlink";

	protected override void Start()
	{
		InvokeAndTrack(() => Element.Value, UpdateHyperlink);
		Track(() => Element.ObjectState, UpdateHyperlink);
		Track(() => Element.CreateEditPageDelegate, UpdateHyperlink);
		Track(() => Element.BuildCreateNewObjectActionMessageDelegate, UpdateHyperlink);
	}

	void UpdateHyperlink()
	{
		var canOpen = Element.Value != null
			&& Element.CreateEditPageDelegate != null
			&& (Element.ObjectState != ObjectState.Loaded || Element.AllowEditLoadedObjects);

		Element.Hyperlink.HideIfTrueOrShow(!canOpen, HYPERLINK_VISIBILITY_RULE);
		if (!canOpen)
			return;

		// The link reads as the object's text; for a new object the message is built from the
		// typed text when a delegate is given.
		Element.Hyperlink.Text = Element.ObjectState == ObjectState.New
			? Element.BuildCreateNewObjectActionMessageDelegate?.Invoke(Element.Input?.Text) ?? Element.Input?.DisplayText
			: Element.Input?.DisplayText;
	}
}
