/*
 * Turns a TextBlock element into a platform component: a box whose content is a caption decorator
 * and a grid, both built from that element, hidden whenever the element is.
 */
#nullable enable
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;
using System.Collections.Generic;

namespace Cyriren.Platform.ComponentBuilders;

class TextBlockComponentBuilder : ComponentBuilder<TextBlock>
{
	protected override BaseComponent BuildComponent()
		=> new TextBlockComponent(Element);

	internal class TextBlockComponent : BaseContentComponent, IHidableComponent
	{
		TextBlock _textBlock;

		public TextBlockComponent(TextBlock textBlock) : base(GetViewId(textBlock))
		{
			_textBlock = textBlock;

			var id = GetViewId(textBlock);

			AddContent(new CaptionDecorator(id, textBlock ));
			AddContent(new GridComponent(textBlock));
		}

		public bool Hidden => _textBlock.IsHidden();

		/// <summary>
		/// The box state carries just this component's id and the content view ids handed in.
		/// </summary>
		protected override IViewState BuildViewState(List<ViewId> content)
			=> new BoxState
			{
				Id = Id,
				Content = content
			};
	}
}
