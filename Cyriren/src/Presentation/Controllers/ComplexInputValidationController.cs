/*
 * Makes a ComplexInput's validation depend on the Entry elements inside its layout grid and nested
 * container layouts. A rule added in Start validates every entry, returns the first entry message
 * as the composite's error, and strips the messages from the failing entries. Any later
 * ValidationState change on an entry re-validates the composite, except while the rule itself is
 * running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers
{
	class ComplexInputValidationController : Controller<ComplexInput>
	{
		List<Entry> _entries = new List<Entry>();
		Layout _layout;
		/// <summary>
		/// This is true only while the rule runs, so the entry ValidationState changes the rule
		/// causes do not call Element.Validate again from OnEntryPropertyChanged.
		/// </summary>
		bool _validating;

		protected override void Start()
		{
			Track(() => Element.Layout, SubscribeOnLayoutChanges);

			SubscribeOnLayoutChanges();

			// Because of the ?. operator, no rule is added when GetValidationRules returns null.
			Element.GetValidationRules()?.Add(new ValidationRule(e =>
			{
				_validating = true;
				try
				{
					if (Element.Readonly)
					{
						return ValidationResult.Skip;
					}

					var errorMessage = (string)null;
					var haveErrors = false;

					// Example: A valid, B failing with "Required" and C failing with "Too long"
					// give Error("Required"). B and C take the composite's visual state and an
					// Error with no message.
					for (int i = 0; i < _entries.Count; i++)
					{
						_entries[i].Validate(InvalidVisualState.Instruction);
						if (!_entries[i].ValidationState.IsValid)
						{
							haveErrors = true;
							if (errorMessage == null)
							{
								errorMessage = _entries[i].ValidationState.Message;
							}
							_entries[i].InvalidVisualState = e.InvalidVisualState;
							_entries[i].ValidationState = ValidationResult.Error(null);
						}
					}

					return haveErrors ? ValidationResult.Error(errorMessage) : ValidationResult.Skip;
				}
				finally
				{
					_validating = false;
				}
			}));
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
			if (e.PropertyName == nameof(Entry.ValidationState))
			{
				if (_validating) return;

				Element.Validate(Element.InvalidVisualState);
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
