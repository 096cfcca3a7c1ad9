using System;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

/// <summary>
/// A hit on the editor's hyperlink opens the object's edit page after the current page. When the
/// page is committed its model becomes the editor value; a deleted object clears the value.
/// </summary>
internal class ObjectEditorWithAutocompleteEditPageController : Controller<ObjectEditorWithAutocomplete>
{
	EditFormPage? _currentChildPage;

	protected override void Start()
	{
		Element.Hyperlink.ActionDelegate = OpenEditPage;
	}

	protected override void Finish()
	{
		Element.Hyperlink.ActionDelegate = null;
		if (_currentChildPage != null)
			_currentChildPage.Closed -= OnChildPageClosed;
		_currentChildPage = null;

		base.Finish();
	}

	void OpenEditPage()
	{
		if (!IsStarted)
			return;

		var parentPage = Element.FindParent<Page>();
		if (parentPage == null || !parentPage.Active)
			return;

		if (_currentChildPage != null)
			_currentChildPage.Closed -= OnChildPageClosed;

		_currentChildPage = Element.CreateEditPageDelegate?.Invoke();
		if (_currentChildPage == null)
			return;

		_currentChildPage.Closed += OnChildPageClosed;
		_currentChildPage.ParentPage = parentPage as EditFormPage;
		parentPage.Navigation.ShowPageAfter(_currentChildPage);
	}

	void OnChildPageClosed(object? sender, EventArgs e)
	{
		var page = (EditFormPage)sender!;
		page.Closed -= OnChildPageClosed;
		if (page == _currentChildPage)
			_currentChildPage = null;

		if (page.CompletionState == EditFormCompletionState.Deleted)
		{
			Element.Value = null;
		}
		else if (page.CompletionState == EditFormCompletionState.Commited)
		{
			// A new object stays New until it is saved elsewhere; a loaded one becomes Updated.
			var state = Element.ObjectState;
			Element.Value = page.Model;
			Element.ObjectState = state == ObjectState.New ? ObjectState.New : ObjectState.Updated;
		}
	}
}
