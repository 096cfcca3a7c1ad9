/*
 * Runs a hover button's asynchronous action on each hit while its activity indicator shows
 * loading, dropping hits that arrive while it is busy.
 */
namespace Cyriren.Presentation.Elements.Controllers
{
    internal sealed class HoverButtonController : Controller<HoverButton>
    {
        protected override void Start()
        {
            this.Element.Hit += OnElementClick;
        }

        protected override void Finish()
        {
            this.Element.Hit -= OnElementClick;

            base.Finish();
        }

        private void OnElementClick(object sender, EventArgs e)
        {
            DoAction();
        }

        private async void DoAction()
        {
            HoverButton element = Element;

            if (element.ActivityIndicator.InProgress || element.ActivityIndicator.Active) return;

            if (element.AsyncActionDelegate != null)
            {
                element.ActivityIndicator.StartLoad();

                try
                {
                    await element.AsyncActionDelegate.Invoke();
                }
                catch (Exception e)
                {
                    // There is no before-action or exception-handler delegate here. After the
                    // finally block stops the indicator, every failure leaves the method:
                    // unchanged in debug mode or when it is already an InternalCyrirenException,
                    // and otherwise wrapped in one.
                    if (Application.Current.IsDebugMode || e is InternalCyrirenException)
                        throw;

                    throw new InternalCyrirenException(e);
                }
                finally
                {
                    element.ActivityIndicator.StopLoad();
                }
            }
        }
    }
}
