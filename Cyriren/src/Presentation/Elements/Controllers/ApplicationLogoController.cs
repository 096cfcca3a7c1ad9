/*
 * Loads the application's collapsed and expanded navigation bar logos in the background and puts
 * each loaded image back into the logo. Whenever either image source changes, its handler cancels
 * any pending load for that image, runs the source's load delegate on a worker task, and on the
 * main thread replaces the source with one built from the returned data. Finish cancels both
 * pending loads, and a result that arrives after the controller has stopped is dropped.
 */
using System.Threading;
using System.Threading.Tasks;


namespace Cyriren.Presentation.Elements.Controllers
{
    sealed class ApplicationLogoController : Controller<Application>
    {
        protected override void Start()
        {
            var logo = Element.Logo;
            InvokeAndTrack(()=>logo.CollapsedNavigationBarImageSource, StartLoadSmallLogo);
            InvokeAndTrack(()=>logo.ExpandedNavigationBarImageSource, StartLoadExpandedLogo);
        }

        protected override void Finish()
        {
            _smallLogoLoadCancel?.Cancel();
            _expandedLogoLoadCancel?.Cancel();
            base.Finish();
        }

        void StartLoadSmallLogo()
        {
            _smallLogoLoadCancel?.Cancel();

            // Sources without a load delegate are left as they are; any earlier load has already
            // been cancelled above.
            var loadDelegate = Element.Logo.CollapsedNavigationBarImageSource?.Source.LoadContentDelegate;
            if(loadDelegate == null)
                return;

            _smallLogoLoadCancel = new CancellationTokenSource();
            var cancellation = _smallLogoLoadCancel.Token;
            // The token goes both to Task.Run, which skips the task if it is cancelled before it
            // starts, and to the delegate, which can stop the load itself.
            Task.Run(async ()=>
                        {
                            var data = await loadDelegate(cancellation);
                            Dispatcher.RunOnMainThread(()=>
                                                        {
                                                            // This check keeps a load that finishes after Finish
                                                            // from writing into the element.
                                                            if(!IsStarted)
                                                                return;

                                                            Element.Logo.CollapsedNavigationBarImageSource = new ImageSource(new ContentSource(data));
                                                        });
                        },
                 cancellation);
        }

        void StartLoadExpandedLogo()
        {
            _expandedLogoLoadCancel?.Cancel();

            var loadDelegate = Element.Logo.ExpandedNavigationBarImageSource?.Source.LoadContentDelegate;
            if(loadDelegate == null)
                return;

            _expandedLogoLoadCancel = new CancellationTokenSource();
            var cancellation = _expandedLogoLoadCancel.Token;
            Task.Run(async ()=>
                        {
                            var data = await loadDelegate(cancellation);
                            Dispatcher.RunOnMainThread(()=>
                                                        {
                                                            if(!IsStarted)
                                                                return;

                                                            Element.Logo.ExpandedNavigationBarImageSource = new ImageSource(new ContentSource(data));
                                                        });
                        },
                 cancellation);
        }

        CancellationTokenSource _smallLogoLoadCancel;
        CancellationTokenSource _expandedLogoLoadCancel;
    }
}
