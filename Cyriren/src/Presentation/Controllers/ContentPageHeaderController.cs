namespace Cyriren.Presentation.Controllers
{
	/// <summary>
	/// Grabs the title from the content page, and sets it on the page header.
	/// </summary>
	class ContentPageHeaderController : Controller<Cyriren.Presentation.Elements.ContentPage>
	{
		protected override void Start()
		{
			Track(() => Element.PageHeader, UpdateHeader);
			Track(() => Element.Title, UpdateHeader);
			Track(() => Element.Subtitle, UpdateHeader);
			UpdateHeader();
		}

		protected override void Finish()
		{
			base.Finish();
		}

		void UpdateHeader()
		{
			// The header may be assigned later; tracking PageHeader copies the title and subtitle
			// once it appears.
			if (Element.PageHeader == null) return;

			Element.PageHeader.Title = Element.Title;
			Element.PageHeader.Subtitle = Element.Subtitle;
		}
	}
}
