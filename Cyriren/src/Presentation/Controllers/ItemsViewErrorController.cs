/*
 * While the data source has failed, ErrorContent is shown and EmptyContent is hidden under the
 * ERROR key. Otherwise ErrorContent is hidden and EmptyContent is shown for that key.
 */
namespace Cyriren.Presentation.Controllers
{
	/// <summary>
	/// Handles visibility of ErrorContent in ItemsView's TileLayout and ItemList.
	/// </summary>
	class ItemsViewErrorController : Controller<Cyriren.Presentation.Elements.ItemsView>
	{
		static readonly string ERROR = nameof(ERROR);

		protected override void Start()
		{
			InvokeAndTrack(() => Element.DataSource.IsFailed, UpdateVisibility);
			UpdateVisibility();
		}

		void UpdateVisibility()
		{
			Element.ErrorContent.Hidden = !Element.DataSource.IsFailed;
			Element.EmptyContent.HideIfTrueOrShow(Element.DataSource.IsFailed, ERROR);
		}
	}
}
