namespace Cyriren.Presentation.Controllers
{
	/// <summary>
	/// Handles DeepLink arguments through DeepLinkHandlingDelegate from the RootPage.
	/// </summary>
	class RootPageController : Controller<Cyriren.Presentation.Elements.RootPage>
	{
		protected override void Start()
		{
			TrackMessages<DeepLinkReceivedMessage>(OnDeepLinkReceived);
		}

		void OnDeepLinkReceived(DeepLinkReceivedMessage message)
		{
			// The message is dropped when the root page has no handler assigned.
			Element.DeepLinkHandlingDelegate?.Invoke(message.Arguments);
		}
	}
}
