/*
 * Rebuilds the element's value and active state when one of its inputs changes.
 * UpdateSubscribtions is tracked on Inputs and keeps _entries as the inputs being listened to. It
 * unsubscribes inputs that were removed and subscribes new ones, and Finish detaches them all.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;
using System.ComponentModel;

namespace Cyriren.Presentation.Controllers;

[Forward(typeof(MultiValueInput))]
internal class MultiValueInputValueController : Controller<MultiValueInput>
{
    private List<Entry> _entries = new();

    protected override void Start()
    {
        InvokeAndTrack(Element.Inputs, UpdateSubscribtions);
    }

    protected override void Finish()
    {
        foreach (var entry in _entries)
        {
            entry.PropertyChanged -= OnEntryPropertyChanged;
        }
        _entries.Clear();
        base.Finish();
    }

    private void UpdateSubscribtions()
    {
        List<Entry> toSub = new(Element.Inputs);

        foreach (var input in _entries.ToArray())
        {
            if (!toSub.Contains(input))
            {
                input.PropertyChanged -= OnEntryPropertyChanged;
                _entries.Remove(input);
            }
        }

        // Entries that are already subscribed are taken out of toSub, so no input gets a second
        // handler.
        foreach (var input in _entries)
        {
            toSub.Remove(input);
        }

        foreach (var input in toSub)
        {
            input.PropertyChanged += OnEntryPropertyChanged;
            _entries.Add(input);
        }
    }

    private void OnEntryPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(Entry.Value))
            Element.BuildValue();
        if (e.PropertyName == nameof(IActive.Active))
            Dispatcher.RunOnMainThread(() =>
            {
                Element.Active = _entries.Any(x => x is IActive active && active.Active);
                Element.BuildValue();
                Element.SetupElements();
            });
    }
}
