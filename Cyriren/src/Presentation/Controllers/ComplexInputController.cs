/*
 * Keeps a ComplexInput's activation and built value in step with the Entry elements laid out
 * inside it, including those in nested container layouts. The current layout's grid Changed event
 * drives UpdateEntries, which compares the entries found now with _entries and moves
 * PropertyChanged subscriptions to match. A change to an entry's Value rebuilds the composite
 * value, and a change to an entry's Active flag recomputes the composite's Active flag.
 * UpdateActive pushes the composite's Active flag back down to the entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Controllers
{
	class ComplexInputController : Controller<ComplexInput>
	{
		List<Entry> _entries = new List<Entry>();
		Layout _layout;

		protected override void Start()
		{
			Track(() => Element.Layout, SubscribeOnLayoutChanges);
			Track(() => Element.Active, UpdateActive);

			// Both handlers run once here, and entries must be collected first because
			// UpdateActive reads only _entries.
			SubscribeOnLayoutChanges();
			UpdateActive();
		}

		protected override void Finish()
		{
			if (_layout != null)
			{
				_layout.Grid.Changed -= UpdateEntries;
			}
			_layout = null;

			foreach (var entry in _entries)
			{
				entry.PropertyChanged -= OnEntryPropertyChanged;
			}
			_entries.Clear();

			base.Finish();
		}

		void SubscribeOnLayoutChanges()
		{
			if (_layout == Element.Layout) return;

			if (_layout != null)
			{
				_layout.Grid.Changed -= UpdateEntries;
			}
			_layout = Element.Layout;
			if (_layout != null)
			{
				_layout.Grid.Changed += UpdateEntries;
				UpdateEntries();
			}
		}

		void UpdateEntries()
		{
			var newEntries = new List<Entry>();
			GetLayoutEntries(Element.Layout, newEntries);

			// The loop walks a copy because _entries is changed inside it. Example: old [A, B] and
			// found [B, C] leave A unsubscribed and removed, keep B without a second handler, and
			// subscribe and add C.
			foreach (var oldEntry in _entries.ToArray())
			{
				if (!newEntries.Contains(oldEntry))
				{
					oldEntry.PropertyChanged -= OnEntryPropertyChanged;
					_entries.Remove(oldEntry);
				}
			}
			foreach (var oldEntry in _entries)
			{
				newEntries.Remove(oldEntry);
			}

			foreach (var newEntry in newEntries)
			{
				newEntry.PropertyChanged += OnEntryPropertyChanged;
				_entries.Add(newEntry);
			}
		}

		void OnEntryPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(Entry.Value))
			{
				Element.BuildValue();
			}

			if (e.PropertyName == nameof(Input.Active))
			{
				Dispatcher.RunOnMainThread(() =>
				{
					// This flag is derived from the entries, so the UpdateActive run it can
					// trigger finds them already consistent.
					Element.Active = _entries.Any(x => x is IActive && ((IActive)x).Active);

					Element.BuildValue();
					Element.SetupElements();
				});
			}
		}

		void UpdateActive()
		{
			if (Element.Active)
			{
				if (!_entries.Any(x => x is IActive && ((IActive)x).Active))
				{
					if ((_entries.FirstOrDefault(x => x is IActive) as IActive) is IActive active)
					{
						active.Active = true;
					}
				}
			}
			else
			{
				foreach (var entry in _entries)
				{
					if (entry is IActive)
					{
						((IActive)entry).Active = false;
					}
				}
			}
		}

		void GetLayoutEntries(Layout layout, List<Entry> entries)
		{
			if (layout == null) return;

			foreach (var cell in layout.Grid.Cells)
			{
				if (cell.Element is Entry)
				{
					entries.Add((Entry)cell.Element);
				}
				else if (cell.Element is ContainerWithLayout)
				{
					GetLayoutEntries(((ContainerWithLayout)cell.Element).Layout, entries);
				}
			}
		}
	}
}
