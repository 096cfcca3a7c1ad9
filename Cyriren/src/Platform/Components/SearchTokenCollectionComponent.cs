/*
 * Renders a tokens collection view as a box state whose only content is an inner box decorator.
 * That decorator lists the collection's caption followed by each of its items, which it gets
 * through GetItems.
 */
using System.Collections.Generic;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

internal class SearchTokenCollectionComponent : BaseElementComponent<TokensCollectionView>
{
    private readonly BoxDecorator _box;
    private readonly List<ViewId> _content;

    public SearchTokenCollectionComponent(TokensCollectionView tokensCollection) : base(tokensCollection)
    {
        var viewId = GetViewId(tokensCollection);
        _box = new BoxDecorator(viewId);
        _box.AddContent(GetItems);

        // The outer state holds just this one id; the caption and tokens sit under the decorator.
        _content =
        [
            _box.Id
        ];
    }

    protected override IViewState BuildViewState()
    {
        return new BoxState
        {
            Id = Id,
            Content = _content
        };
    }

    /// <summary>
    /// The caption is yielded before the items, so it is the first entry in the decorator's
    /// content.
    /// </summary>
    private IEnumerable<Element> GetItems()
    {
        yield return Element.Caption;
        foreach (var item in Element.Items.Items)
        {
            yield return item;
        }
    }

    public override IEnumerable<BaseComponent> GetChildren()
    {
        yield return _box;
    }
}
