/*
 * Defines the application bar container: left and right element lists passed to
 * AttachChildrenCollection, a back button, a toolbars panel, a public Buttons collection, and
 * warning and error message properties that raise change notification through SetProperty.
 */
using System.Collections.ObjectModel;

namespace Cyriren.Presentation.Elements
{
    public class ApplicationBar : Container
    {
        private string _warningMessage;
        private string _errorMessage;

        internal BackApplicationBarButton BackButton { get; } = new BackApplicationBarButton();

        internal ToolbarsPanel ToolbarsPanel { get; } = new ToolbarsPanel();

        internal BatchObservableCollection<Element> LeftItems { get; } = [];

        internal BatchObservableCollection<Element> RightItems { get; } = [];

        public ObservableCollection<BaseApplicationBarButton> Buttons { get; } = new BatchObservableCollection<BaseApplicationBarButton>();

        internal ApplicationBar()
        {
            AttachChildrenCollection(LeftItems);
            AttachChildrenCollection(RightItems);

            // BackButton is added after both lists are attached, so it is the first and only
            // initial entry in LeftItems, while RightItems and Buttons start empty.
            LeftItems.Add(BackButton);
        }

        public string WarningMessage
        {
            get => _warningMessage;
            set => this.SetProperty(ref _warningMessage, value);
        }

        internal string ErrorMessage
        {
            get => _errorMessage;
            set => this.SetProperty(ref _errorMessage, value);
        }
    }
}
