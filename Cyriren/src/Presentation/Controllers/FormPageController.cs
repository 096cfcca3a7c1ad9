/*
 * Keeps a form page's content, stickers and optional header and footer action panels hidden while
 * its busy indicator is in progress and shown and enabled otherwise, re-checking whenever that
 * flag changes. Pages other than action forms also get a one-time hide, a 300 ms pause and a
 * re-show when bound. Each call passes a tag, "Busy" or "Initialize", so the two sources of hiding
 * are named apart.
 */
namespace Cyriren.Presentation.Controllers
{
	using System;
	using System.Threading.Tasks;

	using Cyriren.Presentation.Elements;

	internal class FormPageController : ElementController<FormPage>
	{
		protected override async void Bind()
		{
			Track(() => this.Element.BusyIndicator.InProgress, this.UpdateContentVisibility);
			this.UpdateContentVisibility();

			// Action forms skip the startup hide-and-reshow; only the busy tracking applies to
			// them.
			if (!(this.Element is ActionForm))
			{
				foreach (var element in this.Element.Content) element.Hide("Initialize");
				foreach (var element in this.Element.Stickers)
				{
					element.Hide("Initialize");
				}

				// The action panels may be null, so each is touched only when present.
				if (this.Element.HeaderActionPanel != null)
				{
					this.Element.HeaderActionPanel.Hide("Initialize");
				}

				if (this.Element.FooterActionPanel != null)
				{
					this.Element.FooterActionPanel.Hide("Initialize");
				}

				// Because the method is async void, the re-show below runs after the delay without
				// the caller waiting for it.
				await Task.Delay(300); // Wait for invisibility of elements.

				foreach (var element in this.Element.Content) element.ShowAndEnable("Initialize");
				foreach (var element in this.Element.Stickers)
				{
					element.ShowAndEnable("Initialize");
				}

				if (this.Element.HeaderActionPanel != null)
				{
					this.Element.HeaderActionPanel.ShowAndEnable("Initialize");
				}

				if (this.Element.FooterActionPanel != null)
				{
					this.Element.FooterActionPanel.ShowAndEnable("Initialize");
				}
			}
		}

		private void UpdateContentVisibility()
		{
			if (this.Element.BusyIndicator.InProgress)
			{
				foreach (var element in this.Element.Content) element.Hide("Busy");
				foreach (var element in this.Element.Stickers)
				{
					element.Hide("Busy");
				}

				if (this.Element.HeaderActionPanel != null)
				{
					this.Element.HeaderActionPanel.Hide("Busy");
				}

				if (this.Element.FooterActionPanel != null)
				{
					this.Element.FooterActionPanel.Hide("Busy");
				}
			}

			if (!this.Element.BusyIndicator.InProgress)
			{
				foreach (var element in this.Element.Content) element.ShowAndEnable("Busy");
				foreach (var element in this.Element.Stickers)
				{
					element.ShowAndEnable("Busy");
				}

				if (this.Element.HeaderActionPanel != null)
				{
					this.Element.HeaderActionPanel.ShowAndEnable("Busy");
				}

				if (this.Element.FooterActionPanel != null)
				{
					this.Element.FooterActionPanel.ShowAndEnable("Busy");
				}
			}
		}
	}
}
