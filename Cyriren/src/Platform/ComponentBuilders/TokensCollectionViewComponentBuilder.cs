/*
 * Builds a SearchTokenCollectionComponent for a TokensCollectionView element, with no extra
 * wrapping.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class TokensCollectionViewComponentBuilder : ComponentBuilder<TokensCollectionView>
{
	protected override BaseComponent BuildComponent()
	{
		return new SearchTokenCollectionComponent(this.Element);
	}
}
