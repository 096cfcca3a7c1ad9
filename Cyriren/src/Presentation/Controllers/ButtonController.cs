/*
 * Makes a button visible, enabled or disabled under the "enabled" context according to Enabled,
 * and runs its async ActionDelegate on each click.
 */
namespace Cyriren.Presentation.Controllers
{
	using System;
	using Presentation.Elements;

	internal sealed class ButtonController : ElementController<ButtonBase>
	{
		const string ENABLE_BUTTON_CONTEXT_NAME = "enabled";

		protected override void Bind()
		{
			Track(() => Element.Enabled, UpdateState);
			// Hidden is tracked as well, but UpdateState reads only Enabled.
			Track(() => Element.Hidden, UpdateState);
			Element.Click += OnElementClick;

			UpdateState();
		}

		protected override void Unbind()
		{
			Element.Click -= OnElementClick;

			base.Unbind();
		}

		void UpdateState()
		{
			if(!Element.Enabled)
			{
				Element.ShowButDisable(ENABLE_BUTTON_CONTEXT_NAME);
				return;
			}

			Element.ShowAndEnable(ENABLE_BUTTON_CONTEXT_NAME);
		}

		void OnElementClick(object sender, EventArgs e)
		{
			DoAction();
		}

		async void DoAction()
		{
			// Clicks are ignored while the indicator is running, so the action cannot overlap
			// itself.
			if (Element.ActivityIndicator.InProgress || Element.ActivityIndicator.Active) {
				return;
			}

			if (Element.ActionDelegate != null)
			{
				Element.ActivityIndicator.Start();

				try
				{
					await Element.ActionDelegate();

				}catch(Exception ex)
				{
					// Rewrapped so the failure leaves this async void method as CyrirenException;
					// the indicator is stopped in any case.
					throw new CyrirenException(ex);
				}
				finally
				{
					Element.ActivityIndicator.Stop();
				}
			}
		}
	}
}
