using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

class AvatarComponentBuilder : ComponentBuilder<Avatar>
{
	protected override BaseComponent BuildComponent()
	{
		var viewId = View.Id;
		var component = new AvatarComponent(this.Element);
		// The tooltip is layered over the avatar.
		return new LayersDecorator(component, new TooltipComponent(viewId, this.Element));
	}

	internal class AvatarComponent : BaseElementComponent<Avatar>
	{
		public AvatarComponent(Avatar avatar) : base(avatar)
		{
		}

		/// <summary>
		/// The image wins over the text on the client; an unset colour goes out as null.
		/// </summary>
		protected override IViewState BuildViewState()
		{
			return new AvatarState
			{
				Id = Id,
				ImgSrc = Element.ImageSource.ToHtmlImageSource(),
				Text = Element.Text,
				Color = Element.Color?.ToHtmlColor(),
				Shape = Element.Shape,
				Size = Element.Size
			};
		}
	}
}
