/*
 * Lays out a multi-value autocomplete as a box: its caption decorator first, then the element's
 * items view, then its text input.
 */
using System.Collections.Generic;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Components;

internal class MultiValueAutocompleteComponent : BaseContentComponent
{
    private MultiValueAutocomplete _input;

    public MultiValueAutocompleteComponent(MultiValueAutocomplete input)
        : base(IdEncoders.Box.Encode(GetViewId(input)))
    {
        _input = input;

        var caption = new CaptionDecorator(GetViewId(input), input);

        AddContent(caption);

        // The method itself is handed over rather than a list of its results.
        AddContent(GetLayoutElements);
    }

    private IEnumerable<Element> GetLayoutElements()
    {
        yield return _input.ItemsView;
        yield return _input.Input;
    }

    /// <summary>
    /// The content ids come from the base class and are put into the box unchanged.
    /// </summary>
    protected override IViewState BuildViewState(List<ViewId> content)
    {
        return new BoxState { Id = Id, Content = content };
    }
}
