/*
 * Panel for list page headers, constructible only inside this assembly.
 */
using Cyriren.Platform.ViewStates;


namespace Cyriren.Presentation.Elements
{
    public class ListPageHeaderPanel : Panel
    {
        internal ListPageHeaderPanel() {}
    }
}
