/*
 * Keeps a sticker's visibility in step with its Hidden property, applying it once at bind and
 * after each change.
 */
namespace Cyriren.Presentation.Controllers
{
	using Cyriren.Presentation.Elements;

	internal class StickerController : ElementController<Sticker>
	{
		protected override void Bind()
		{
			this.Track(() => this.Element.Hidden, this.UpdateState);
			this.UpdateState();
		}

		private void UpdateState()
		{
			this.Element.HideIfTrueOrShow(this.Element.Hidden, "HiddenValue");
		}
	}
}
