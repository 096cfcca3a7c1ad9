/*
 * Runs an Avatar's ActionDelegate whenever the element raises Hit; the handler is subscribed in
 * Start and removed in Finish before base cleanup. With no delegate set, a hit does nothing. An
 * exception from the delegate is rethrown unchanged in debug mode or when it already is an
 * InternalCyrirenException, and otherwise wrapped in a new InternalCyrirenException.
 */
using System;

namespace Cyriren.Presentation.Elements.Controllers
{
    internal class AvatarHitController
        : Controller<Avatar>
    {
        protected override void Start()
        {
            Element.Hit += OnElementClick;
        }

        protected override void Finish()
        {
            Element.Hit -= OnElementClick;

            base.Finish();
        }

        private void OnElementClick(object? sender, EventArgs e)
        {
            DoAction();
        }

        private void DoAction()
        {
            var owner = Element;

            // Handle standard action
            if (owner.ActionDelegate != null)
            {
                try
                {
                    owner.ActionDelegate.Invoke();
                }
                catch (Exception ex)
                {
                    if (Application.Current.IsDebugMode || ex is InternalCyrirenException)
                        throw;
                    throw new InternalCyrirenException(ex);
                }
            }
        }
    }
}
