using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class TokensCollectionViewComponentBuilder : ComponentBuilder<TokensCollectionView>
{
	protected override BaseComponent BuildComponent()
	{
		// A token collection renders as a search token collection.
		var component = new SearchTokenCollectionComponent(this.Element);
		return component;
	}
}
