/*
 * Defines a text-and-icon bar button that carries three optional delegates: a page factory, a
 * synchronous action and an asynchronous action. It also owns an activity indicator whose Active
 * state is exposed as the read-only Busy property. The icon constructor subscribes to the
 * indicator's PropertyChanged so that Busy notifications follow it, and the text constructor
 * chains to the icon constructor, so every instance gets that subscription.
 */
using System;
using System.Threading.Tasks;
using System.ComponentModel;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements
{
    public class ApplicationBarButton : BaseApplicationBarButton, IText
    {
        private Func<Page> _createPageDelegate;
        private Action _actionDelegate;
        private Func<Task> _asyncActionDelegate;

        internal ActivityIndicator ActivityIndicator { get; } = new ActivityIndicator();

        public ApplicationBarButton(PanelIconType iconType)
        {
            Icon = iconType;
            ActivityIndicator.PropertyChanged += OnActivityIndicatorActivePropertyChanged;
        }

        public ApplicationBarButton(string text, PanelIconType iconType = PanelIconType.None) : this(iconType)
        {
            Text = text;
        }

        private void OnActivityIndicatorActivePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Active changes are relayed as a Busy notification; other indicator property
            // changes raise nothing on the button.
            if (e.PropertyName == nameof(ActivityIndicator.Active))
                FirePropertyChanged(nameof(Busy));
        }

        public bool Busy => ActivityIndicator.Active;

        public Func<Page> CreatePageDelegate
        {
            get => _createPageDelegate;
            set => this.SetProperty(ref _createPageDelegate, value);
        }

        public Action ActionDelegate
        {
            get => _actionDelegate;
            set => this.SetProperty(ref _actionDelegate, value);
        }

        public Func<Task> AsyncActionDelegate
        {
            get => _asyncActionDelegate;
            set => this.SetProperty(ref _asyncActionDelegate, value);
        }
    }
}
