using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements.Controllers
{
	internal class SourceController : Controller<ISource>
	{
		private CancellationTokenSource _currentCancellation;

		protected override void Start()
		{
			InvokeAndTrack(() => Element.Source, StartLoadContent);
		}

		protected override void Finish()
		{
			_currentCancellation?.Cancel();
			base.Finish();
		}

		private void StartLoadContent()
		{
			// A new source cancels the load still running for the previous one.
			_currentCancellation?.Cancel();
			var loadDelegate = Element.Source?.LoadContentDelegate;

			if (loadDelegate == null)
			{
				Element.Loading = false;
				return;
			}

			_currentCancellation = new CancellationTokenSource();
			var cancellation = _currentCancellation.Token;

			Element.Loading = true;

#pragma warning disable 4014
			// The token only keeps a task that has not begun from running; the delegate gets the
			// same token and has to stop on its own.
			Task.Run(async () =>
			{
				var data = await loadDelegate(cancellation);

				// The result is applied on the main thread, and dropped if the controller has
				// finished by then or a newer source has cancelled the load.
				Dispatcher.RunOnMainThread(() =>
				{
					// some views doesn't support loading yet
					if (!IsStarted || cancellation.IsCancellationRequested)
						return;

					Element.Source = new ContentSource(data);
					Element.Loading = false;
				});
			}, cancellation);
#pragma warning restore 4014
		}
	}
}
