/*
 * Asks the client to confirm closing the page with a ConfirmPageClose module request and returns
 * the reply's Confirmed flag.
 */
using Cyriren.Presentation.Platform.Modules.Navigation;

namespace Cyriren.Platform
{
	internal sealed class PageCloseDialog : IPageCloseDialog
	{
		IModuleManager _moduleManager;

		public PageCloseDialog(IModuleManager modules)
		{
			_moduleManager = modules;
		}

		public async Task<bool> ConfirmAsync(string? message)
		{
			var response = await _moduleManager.SendRequestAsync(new ConfirmPageCloseRequest(message));
			return response.Data.Confirmed;
		}
	}
}
