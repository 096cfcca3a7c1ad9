/*
 * Bar button whose constructor presets the ArrowLeft icon; ApplicationBar creates one as
 * BackButton.
 */
namespace Cyriren.Presentation.Elements
{
    internal class BackApplicationBarButton : BaseApplicationBarButton
    {
        public BackApplicationBarButton()
        {
            Icon = PanelIconType.ArrowLeft;
        }
    }
}
