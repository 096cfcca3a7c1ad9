/*
 * Runs a button's asynchronous action on each hit while its activity indicator shows loading. Hits
 * arriving while the indicator is busy are ignored, and failures go first to the element's
 * exception handler. Failures that handler does not take are rethrown, wrapped in
 * InternalCyrirenException outside debug mode.
 */
namespace Cyriren.Presentation.Elements.Controllers
{
    internal sealed class ButtonController : Controller<ButtonBase>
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
            ButtonBase element = Element;

            // Dropping hits while loading keeps a double click from starting the action twice.
            if (element.ActivityIndicator.InProgress || element.ActivityIndicator.Active) return;

            if (element.AsyncActionDelegate != null)
            {
                element.ActivityIndicator.StartLoad();

                try
                {
                    element.BeforeActionDelegate?.Invoke();

                    await element.AsyncActionDelegate.Invoke();
                }
                catch (Exception e)
                {
                    // A handler returning true swallows the exception; otherwise the finally block
                    // still stops the indicator before the exception leaves this async void
                    // method.
                    if (Element.HandleActionExceptionDelegate == null || !Element.HandleActionExceptionDelegate(e))
                    {
                        if (Application.Current.IsDebugMode || e is InternalCyrirenException)
                            throw;

                        throw new InternalCyrirenException(e);
                    }
                }
                finally
                {
                    element.ActivityIndicator.StopLoad();
                }
            }
        }
    }
}
