/*
 * Shows a group's title as caption-styled text and keeps that text in step with the group's Title.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements
{
    internal class GroupTiteItem : SimpleItem
    {
        public Group Group { get; }

        public GroupTiteItem(Group group) : base(group)
        {
            Content.Style = TextStyle.Caption;
            Group = group;
            group.PropertyChanged += OnGroupPropertyChanged;
        }

        protected override void Setup()
        {
            Content.Text = Group.Title;
        }

        /// <summary>
        /// Setup reads the title once; after that this handler updates the text only when Title is
        /// the property that changed.
        /// </summary>
        private void OnGroupPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == nameof(Group.Title))
            {
                Content.Text = Group.Title;
            }
        }
    }
}
