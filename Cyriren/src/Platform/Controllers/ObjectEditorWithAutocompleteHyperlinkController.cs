/*
 * Adds an 8px top margin to a hyperlink whose direct parent is an object editor with autocomplete.
 * All instances share the one style object. NeedFinish returns false, and Start subscribes to
 * nothing that would need undoing.
 */
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;
using System.Collections.Generic;

namespace Cyriren.Platform.Controllers;

internal class ObjectEditorWithAutocompleteHyperlinkController : BindingController<View, Hyperlink>
{
	static readonly Style _style = new Style(new Dictionary<string, object> { { "margin-top", "8px" } });

	protected override bool CanStart => View.Component != null && Element.Parent is ObjectEditorWithAutocomplete;

	internal override bool NeedFinish => false;

	protected override void Start()
	{
		View.Component.WithStyle(_style);
	}
}
