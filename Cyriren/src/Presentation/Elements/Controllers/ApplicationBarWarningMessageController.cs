/*
 * Shows the application bar's error and warning messages as solid badges among its left items, and
 * sets each badge up again whenever its message property changes. Each badge is created on first
 * use and after that only has its text updated. The error badge takes precedence: adding it
 * removes the warning badge from the bar.
 */
namespace Cyriren.Presentation.Elements.Controllers
{
    sealed class ApplicationBarWarningMessageController : Controller<ApplicationBar>
    {
        protected override void Start()
        {
            // InvokeAndTrack runs each setup once now and again on every change; the error is set
            // up first, so an error present at start keeps the warning badge off the bar.
            InvokeAndTrack(()=>Element.ErrorMessage, SetupErrorBadge);
            InvokeAndTrack(()=>Element.WarningMessage, SetupWarningBadge);
        }

        void SetupErrorBadge()
        {
            if(!string.IsNullOrEmpty(Element.ErrorMessage))
            {
                if(_errorBadge == null)
                    _errorBadge = new Badge
                                  {
                                      Color = BadgeColor.Danger,
                                      Text = Element.ErrorMessage,
                                      Style = BadgeStyle.Solid
                                  };

                _errorBadge.Text = Element.ErrorMessage;

                // BeginUpdate and EndUpdate group the add and the remove into one change; the
                // finally block ends the update even if either call throws.
                Element.LeftItems.BeginUpdate();
                try
                {
                    if(!Element.LeftItems.Contains(_errorBadge))
                        Element.LeftItems.Add(_errorBadge);

                    if(_warningBadge != null)
                        Element.LeftItems.Remove(_warningBadge);
                }
                finally
                {
                    Element.LeftItems.EndUpdate();
                }
            }
        }

        void SetupWarningBadge()
        {
            if(!string.IsNullOrEmpty(Element.WarningMessage))
            {
                if(_warningBadge == null)
                    _warningBadge = new Badge
                                    {
                                        Color = BadgeColor.Warning,
                                        Text = Element.WarningMessage,
                                        Style = BadgeStyle.Solid
                                    };

                _warningBadge.Text = Element.WarningMessage;
                // The warning badge is added once, and only while no error badge has ever been
                // created, so an error keeps hiding later warnings.
                if(_errorBadge == null && !Element.LeftItems.Contains(_warningBadge))
                    Element.LeftItems.Add(_warningBadge);
            }
            else
            {
                // An empty warning message removes the badge and drops the field, so the next
                // warning builds a fresh badge.
                if(_warningBadge != null)
                {
                    Element.LeftItems.Remove(_warningBadge);
                    _warningBadge = null;
                }
            }
        }

        Badge _errorBadge;
        Badge _warningBadge;
    }
}
