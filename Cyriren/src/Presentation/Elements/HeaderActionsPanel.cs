/*
 * Action panel whose constructor is internal and whose CollapsedButtons collection from the base
 * class is made public.
 */
using System.Collections.ObjectModel;

namespace Cyriren.Presentation.Elements
{
    public sealed class HeaderActionsPanel : ActionsPanel
    {
        internal HeaderActionsPanel(ContentPage page) : base(page) {}

        public new ObservableCollection<Button> CollapsedButtons 
        { 
            get => base.CollapsedButtons; 
        }
    }
}
