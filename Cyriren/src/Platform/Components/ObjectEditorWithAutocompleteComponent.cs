using System.Collections.Generic;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// The editor shows its autocomplete input, the item of the chosen object and the hyperlink that
/// opens the object, in this order; parts that are missing or hidden are left out.
/// </summary>
internal class ObjectEditorWithAutocompleteComponent : BaseContentComponent, IHidableComponent
{
    private readonly ObjectEditorWithAutocomplete _editor;

    public ObjectEditorWithAutocompleteComponent(ObjectEditorWithAutocomplete editor) : base(GetViewId(editor))
    {
        _editor = editor;

        // Input and Item are read on every build, because the controller replaces them.
        AddContent(() => _editor.Input);
        AddContent(() => _editor.Item);
        AddContent(() => _editor.Hyperlink);
    }

    public bool Hidden => IsHiddenElement(_editor);

    protected override IViewState BuildViewState(List<ViewId> content)
    {
        return new BoxState
        {
            Id = Id,
            Content = content
        };
    }
}
