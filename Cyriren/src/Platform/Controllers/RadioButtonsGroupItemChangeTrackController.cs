/*
 * Publishes a ViewChangedMessage for this view whenever the radio button collection changes or any
 * button in it raises PropertyChanged. Start subscribes to the collection and to every current
 * button. The collection handler keeps the per-button subscriptions in step with added and removed
 * items, and Finish undoes both kinds of subscription.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Controllers;

internal class RadioButtonsGroupItemChangeTrackController : BindingController<View, RadioButtonsGroup>
{
    /// <summary>
    /// The message is built once in Start and reused for every publish.
    /// </summary>
    private ViewChangedMessage _message;

    protected override void Start()
    {
        _message = new() { ViewId = (int)View.Id };
        Element.RadioButtons.CollectionChanged += OnRadioButtonsCollectionChanged;
        foreach (var i in Element.RadioButtons)
        {
            i.PropertyChanged += OnItemPropertyChanged;
        }
    }

    protected override void Finish()
    {
        Element.RadioButtons.CollectionChanged -= OnRadioButtonsCollectionChanged;
        foreach (var i in Element.RadioButtons)
        {
            i.PropertyChanged -= OnItemPropertyChanged;
        }
        base.Finish();
    }

    private void OnRadioButtonsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // Reset event args carry no OldItems, so buttons are unsubscribed by walking the
        // collection itself.
        if (e.Action == NotifyCollectionChangedAction.Reset)
        {
            foreach (var i in Element.RadioButtons)
            {
                i.PropertyChanged -= OnItemPropertyChanged;
            }
        }
        else
        {
            if (e.OldItems is not null)
            {
                foreach (RadioButton i in e.OldItems)
                {
                    i.PropertyChanged -= OnItemPropertyChanged;
                }
            }

            if (e.NewItems is not null)
            {
                foreach (RadioButton i in e.NewItems)
                {
                    i.PropertyChanged += OnItemPropertyChanged;
                }
            }
        }

        // Every collection change publishes exactly once, however many items it added or removed.
        OnItemChanged();
    }

    private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        OnItemChanged();
    }

    private void OnItemChanged()
    {
        Publish(_message);
    }
}
